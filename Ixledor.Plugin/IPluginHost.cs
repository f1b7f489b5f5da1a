/*
 * Declares what a plugin host offers each plugin: setting storage keyed to the plugin, error,
 * debug and info logging with optional exceptions, and IPC server registration and lookup by type
 * and name.
 */
using System;
using System.Runtime.Remoting.Channels.Ipc;

namespace Ixledor.Plugin
{
	public interface IPluginHost
	{
		void InitializeSetting(IPlugin plugin, PluginSetting setting);
		void AddOrUpdateSetting(IPlugin plugin, PluginSetting setting);
		PluginSetting GetSetting(IPlugin plugin, PluginSetting setting);

		void LogError(IPlugin plugin, string message);
		void LogError(IPlugin plugin, string message, Exception exception);
		void LogDebug(IPlugin plugin, string message);
		void LogDebug(IPlugin plugin, string message, Exception exception);
		void LogInfo(IPlugin plugin, string message);
		void LogInfo(IPlugin plugin, string message, Exception exception);

		/// <summary>
		/// Exposes the registration as an IpcServerChannel from .NET Remoting.
		/// </summary>
		IpcServerChannel RegisterServer(Type serverType, string serverName);
		object GetServerReference(Type serverType, string serverName);
	}
}
