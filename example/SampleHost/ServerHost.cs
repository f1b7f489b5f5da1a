/*
 * Implements IServerPluginHost with in-memory state that the sample program and the tests read
 * directly. Settings are kept per plugin GUID and per setting name, and each log line goes through
 * one log4net logger with the plugin's name in front. Firewall entries are kept in a plain list.
 * Remote servers are published and reached over IPC remoting under one name. Nothing here reaches
 * back into a plugin, so SettingChanged is never called from this host.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Ixledor.Plugin;
using log4net;

namespace SampleHost
{
	/// <summary>
	/// The host that the sample hands to its server plugins: settings kept per plugin, log lines
	/// through log4net, firewall entries kept in a list, servers reached over IPC remoting.
	/// </summary>
	public class ServerHost : IServerPluginHost
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ServerHost));

		/// <summary>
		/// Outer key is the plugin's GUID; each collection's inner dictionary is keyed by setting
		/// Name, so two settings with the same name replace each other.
		/// </summary>
		public readonly Dictionary<Guid, PluginSettingCollection> Settings = new Dictionary<Guid, PluginSettingCollection>();
		public readonly List<FirewallEntry> FirewallEntries = new List<FirewallEntry>();
		public string InternetAdapterGuid;

		/// <summary>
		/// Creates the plugin's collection on first use, so even a GetSetting call registers an
		/// empty collection for that plugin.
		/// </summary>
		private PluginSettingCollection SettingsOf(IPlugin plugin)
		{
			PluginSettingCollection collection;
			if (!Settings.TryGetValue(plugin.GUID, out collection))
			{
				collection = new PluginSettingCollection(plugin);
				Settings[plugin.GUID] = collection;
			}
			return collection;
		}

		/// <summary>
		/// The first value stays: a later call with the same name is ignored, so a value stored
		/// earlier by AddOrUpdateSetting survives a plugin's defaults in Initialize.
		/// </summary>
		public void InitializeSetting(IPlugin plugin, PluginSetting setting)
		{
			PluginSettingCollection collection = SettingsOf(plugin);
			if (!collection.settings.ContainsKey(setting.Name))
			{
				collection.settings[setting.Name] = setting;
			}
		}

		public void AddOrUpdateSetting(IPlugin plugin, PluginSetting setting)
		{
			SettingsOf(plugin).settings[setting.Name] = setting;
		}

		/// <summary>
		/// The argument serves as the default. For example, the sample plugin passes port 8080 and
		/// gets back the stored setting if one exists, otherwise its own argument.
		/// </summary>
		public PluginSetting GetSetting(IPlugin plugin, PluginSetting setting)
		{
			PluginSetting held;
			return SettingsOf(plugin).settings.TryGetValue(setting.Name, out held) ? held : setting;
		}

		/// <summary>
		/// Every overload puts the plugin's Name and ": " in front of the message before passing it
		/// to the shared logger.
		/// </summary>
		public void LogError(IPlugin plugin, string message) { log.Error(plugin.Name + ": " + message); }
		public void LogError(IPlugin plugin, string message, Exception exception) { log.Error(plugin.Name + ": " + message, exception); }
		public void LogDebug(IPlugin plugin, string message) { log.Debug(plugin.Name + ": " + message); }
		public void LogDebug(IPlugin plugin, string message, Exception exception) { log.Debug(plugin.Name + ": " + message, exception); }
		public void LogInfo(IPlugin plugin, string message) { log.Info(plugin.Name + ": " + message); }
		public void LogInfo(IPlugin plugin, string message, Exception exception) { log.Info(plugin.Name + ": " + message, exception); }

		/// <summary>
		/// The channel's port name and the service URI are both serverName, which is why
		/// GetServerReference repeats the name in its URL.
		/// </summary>
		public IpcServerChannel RegisterServer(Type serverType, string serverName)
		{
			IpcServerChannel channel = new IpcServerChannel(serverName);
			ChannelServices.RegisterChannel(channel, false);
			RemotingConfiguration.RegisterWellKnownServiceType(serverType, serverName, WellKnownObjectMode.Singleton);
			return channel;
		}

		/// <summary>
		/// Activator.GetObject only builds a proxy; the server is first contacted when a member of
		/// that proxy is called.
		/// </summary>
		public object GetServerReference(Type serverType, string serverName)
		{
			return Activator.GetObject(serverType, "ipc://" + serverName + "/" + serverName);
		}

		public void AddFirewallEntry(FirewallEntry entry)
		{
			FirewallEntries.Add(entry);
		}

		/// <summary>
		/// Matches by GUID rather than by reference, so a different instance that carries the same
		/// GUID removes the stored entry, along with any duplicates.
		/// </summary>
		public void RemoveFirewallEntry(FirewallEntry entry)
		{
			FirewallEntries.RemoveAll(held => held.GUID == entry.GUID);
		}

		public void OverrideInternetAdapterGuid(string newAdapterGuid)
		{
			InternetAdapterGuid = newAdapterGuid;
		}
	}
}
