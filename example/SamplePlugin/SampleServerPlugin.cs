using System;
using Ixledor.Plugin;

namespace SamplePlugin
{
	/// <summary>
	/// Sample server plugin: keeps one setting, the port, and opens that TCP port in the host's
	/// firewall for as long as it is loaded.
	/// </summary>
	public class SampleServerPlugin : IServerPlugin
	{
		private FirewallEntry entry;

		public IServerPluginHost Host { get; set; }

		public string Name { get { return "Sample plugin"; } }

		public string Description { get { return "Opens one TCP port in the firewall."; } }

		public string Author { get { return "Ixledor developers"; } }

		public string Version { get { return "1.0"; } }

		public Guid GUID { get { return new Guid("6f1c3a52-0d4e-4b8a-9a57-2c1e8b7d4f10"); } }

		public void Initialize()
		{
			PluginSetting port = new PluginSetting("port", "Port", "TCP port opened in the firewall.", 8080u);
			Host.InitializeSetting(this, port);
			port = Host.GetSetting(this, port);

			entry = new FirewallEntry(FIREWALL_ACTION.ACCEPT);
			entry.rules.Add(new FirewallPortRule(Convert.ToUInt32(port.Value)));
			entry.rules.Add(new FirewallProtocolRule(PROTOCOL.TCP));
			Host.AddFirewallEntry(entry);
			Host.LogInfo(this, "opened TCP port " + port.Value);
		}

		public void Dispose()
		{
			Host.RemoveFirewallEntry(entry);
		}

		public void SettingChanged(PluginSetting setting)
		{
			Host.LogInfo(this, "setting " + setting.Name + " is now " + setting.Value);
		}
	}
}
