/*
 * Loads every IServerPlugin from the relative plugins folder into one ServerHost, then reads back
 * what the plugins wrote into that host while they were loading: their firewall entries and their
 * settings. An optional first argument is looked up with AvailablePlugins.Find. The plugins are
 * disposed last, after every read of the host.
 */
using System;
using Ixledor.Plugin;
using log4net.Config;

namespace SampleHost
{
	/// <summary>
	/// Loads the server plugins in the plugins folder beside the program, prints what they gave the
	/// host, finds the plugin named by the first argument, then disposes them.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			// Logging is set up before loading so that errors the loader logs for failing plugin
			// files reach the console.
			BasicConfigurator.Configure();
			ServerHost host = new ServerHost();
			AvailablePlugins plugins = PluginLoader.LoadPluginsOfType(host, "plugins", typeof(IServerPlugin));

			foreach (AvailablePlugin plugin in plugins)
			{
				Console.WriteLine("plugin: {0} {1} {2} from {3}", plugin.Instance.Name, plugin.Instance.Version, plugin.Instance.GUID, plugin.AssemblyPath);
			}
			// The lists are read only after loading, because plugins add entries and settings to
			// the host in their Initialize.
			foreach (FirewallEntry entry in host.FirewallEntries)
			{
				Console.WriteLine("firewall entry: {0} {1}", entry.GUID, entry.action);
				foreach (FirewallRule rule in entry.rules)
				{
					if (rule is FirewallPortRule portRule) Console.WriteLine("  port {0}", portRule.port);
					if (rule is FirewallProtocolRule protocolRule) Console.WriteLine("  protocol {0}", protocolRule.protocol);
				}
			}
			foreach (PluginSettingCollection collection in host.Settings.Values)
			{
				foreach (PluginSetting setting in collection.settings.Values)
				{
					Console.WriteLine("setting of {0}: {1} = {2}", collection.name, setting.Name, setting.Value);
				}
			}

			if (args.Length > 0)
			{
				// Find matches the argument exactly against a plugin's GUID text, name or assembly
				// path, and returns null when nothing matches.
				AvailablePlugin found = plugins.Find(args[0]);
				Console.WriteLine(found == null ? "no plugin matches " + args[0] : "found: " + found.Instance.Name + " from " + found.AssemblyPath);
			}

			foreach (AvailablePlugin plugin in plugins)
			{
				// Dispose lets a plugin take back what it gave the host; the sample plugin removes
				// its firewall entry here.
				plugin.Instance.Dispose();
			}
		}
	}
}
