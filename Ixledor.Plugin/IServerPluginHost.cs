/*
 * Server hosts add firewall entry management and adapter GUID overriding; PROTOCOL values are IP
 * protocol numbers.
 */
namespace Ixledor.Plugin
{
	public enum FIREWALL_ACTION
	{
		ACCEPT = 0,
		DROP = 1
	}

	public enum PROTOCOL : uint
	{
		UDP = 17,
		TCP = 6,
		ICMP = 0x01
	}

	public interface IServerPluginHost : IPluginHost
	{
		void AddFirewallEntry(FirewallEntry entry);
		void RemoveFirewallEntry(FirewallEntry entry);
		void OverrideInternetAdapterGuid(string newAdapterGuid);
	}
}
