/*
 * Holds one adapter's identity, address, link details and internet status, its dialer plugin, its
 * settings and its overridden GUID strings.
 */
namespace Ixledor.Plugin
{
	using System.Collections.Generic;

	public class PluggableAdapter
	{
		public string Name;
		public string GUID;
		public string Ip;
		public string Mac;
		public int Medium;
		public int Speed;
		public bool hasInternet;
		public bool WarnNoInternet;
		public IDialerPlugin dialerInterface;

		public List<PluginSetting> settings = new List<PluginSetting>();
		public List<string> overriddenGuids = new List<string>();
	}
}
