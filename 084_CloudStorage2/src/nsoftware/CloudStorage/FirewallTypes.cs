/*
 * Firewall kinds coded 0 to 3, with SOCKS4A set apart at 10.
 */
namespace nsoftware.CloudStorage{
	public enum FirewallTypes {		
		fwNone = 0,
		fwTunnel = 1,
		fwSOCKS4 = 2,
		fwSOCKS5 = 3,
		fwSOCKS4A = 10
	}
}
