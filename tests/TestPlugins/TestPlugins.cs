/*
 * Defines the plugin types that the loader tests expect to find: a client plugin, a dialer plugin,
 * two server plugins that fail in their constructor or in Initialize, and a non-public server
 * plugin. All of them share TestPlugin's members, and only ClientPlugin and DialerPlugin are
 * expected to come out of a load.
 */
using System;
using Ixledor.Plugin;

namespace TestPlugins
{
	/// <summary>
	/// Plugins of each kind that the loader's tests find in the plugins folder, named by their type.
	/// </summary>
	public abstract class TestPlugin : IPlugin
	{
		/// <summary>
		/// The runtime type name is the name the tests use to pick out each loaded plugin.
		/// </summary>
		public string Name { get { return GetType().Name; } }
		public string Description { get { return "loader test"; } }
		public string Author { get { return "Ixledor tests"; } }
		public string Version { get { return "1.0"; } }
		/// <summary>
		/// Each instance draws a new GUID, so the tests read the GUID from the loaded instance
		/// instead of fixing one.
		/// </summary>
		public Guid GUID { get; } = Guid.NewGuid();
		/// <summary>
		/// Virtual so that ThrowingInitializePlugin can fail after it has been constructed.
		/// </summary>
		public virtual void Initialize() { }
		public void Dispose() { }
		public void SettingChanged(PluginSetting setting) { }
	}

	public class ClientPlugin : TestPlugin, IClientPlugin
	{
		public IClientPluginHost Host { get; set; }
	}

	public class DialerPlugin : TestPlugin, IDialerPlugin
	{
		public IServerPluginHost Host { get; set; }
		public PluggableAdapter[] GetAdapters() { return new PluggableAdapter[0]; }
		public bool PreStartup(PluggableAdapter adapter) { return true; }
		public bool PostStartup(PluggableAdapter adapter) { return true; }
		public bool PreShutdown(PluggableAdapter adapter) { return true; }
		public bool PostShutdown(PluggableAdapter adapter) { return true; }
		public void OnClientConnect(PluggableAdapter adapter, int numberConnectedClients) { }
		public void OnIdle(PluggableAdapter adapter, bool idle) { }
		public bool IsOkToPause(PluggableAdapter adapter) { return true; }
	}

	public class ThrowingConstructorPlugin : TestPlugin, IServerPlugin
	{
		/// <summary>
		/// Throws before an instance exists, so the loader gets nothing to initialize and logs the
		/// failure instead.
		/// </summary>
		public ThrowingConstructorPlugin() { throw new InvalidOperationException("constructor failed"); }
		public IServerPluginHost Host { get; set; }
	}

	public class ThrowingInitializePlugin : TestPlugin, IServerPlugin
	{
		public IServerPluginHost Host { get; set; }
		public override void Initialize() { throw new InvalidOperationException("Initialize failed"); }
	}

	/// <summary>
	/// Not public, so the loader passes it over even though it implements IServerPlugin.
	/// </summary>
	class InternalPlugin : TestPlugin, IServerPlugin
	{
		public IServerPluginHost Host { get; set; }
	}
}
