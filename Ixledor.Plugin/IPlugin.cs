using System;

namespace Ixledor.Plugin
{
	/// <summary>
	/// Identity used by AvailablePlugins.Find, so GUID should be stable and unique per plugin.
	/// </summary>
	public interface IPlugin
	{
		/// <summary>
		/// A user readable name of the Plugin.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Describes the purpose of the Plugin.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// The publisher of The Plugin.
		/// </summary>
		string Author { get; }

		/// <summary>
		/// The version of the Plugin.
		/// </summary>
		string Version { get; }

		/// <summary>
		/// GUID of the plugin.
		/// </summary>
		Guid GUID { get; }

		/// <summary>
		/// This method is called when the Plugin is loaded by the application.
		/// Any initializations which do not depend on a running Ixledor Host
		/// should go here.
		/// Do not connect to servers or listen to ports! Use Dispose.
		/// </summary>
		void Initialize();

		/// <summary>
		/// This method is called when the Plugin is unloaded by the application.
		/// Clean up resources here.
		/// </summary>
		void Dispose();

		/// <summary>
		/// Notifies the plugin that one of its settings has a new value.
		/// </summary>
		void SettingChanged(PluginSetting setting);
	}
}
