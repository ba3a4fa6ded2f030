/*
 * Two ShareFile link kinds, with send at 0 and request at 1.
 */
namespace nsoftware.CloudStorage{
	public enum ShareFileLinkTypes {		
		sfltSend = 0,
		sfltRequest = 1
	}
}
