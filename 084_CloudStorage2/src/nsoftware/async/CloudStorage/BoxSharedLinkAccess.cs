/*
 * Box shared link access levels: open at 0, company at 1, collaborators at 2.
 */
namespace nsoftware.@async.CloudStorage{
	public enum BoxSharedLinkAccess {		
		slaOpen = 0,
		slaCompany = 1,
		slaCollaborators = 2
	}
}
