/*
 * Four SharePoint library states, running from normal at 0 to exceeded at 3.
 */
namespace nsoftware.CloudStorage{
	public enum SharePointDocumentLibraryStates {		
		splsNormal = 0,
		splsNearing = 1,
		splsCritical = 2,
		splsExceeded = 3
	}
}
