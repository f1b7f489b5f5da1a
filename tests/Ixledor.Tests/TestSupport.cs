using System;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization;
using System.Text;
using Ixledor.Plugin;
using log4net;
using log4net.Appender;
using log4net.Config;
using Xunit;

// The loader keeps its loaded plugin files and the log in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixledor.Tests
{
	static class TestSupport
	{
		/// <summary>
		/// Every log event of the loader, kept in memory.
		/// </summary>
		public static readonly MemoryAppender Log = new MemoryAppender();

		static TestSupport()
		{
			BasicConfigurator.Configure(LogManager.GetRepository(typeof(PluginLoader).Assembly), Log);
		}

		public static AvailablePlugins Load(IPluginHost host, Type type, string folder = "plugins")
		{
			Log.Clear();
			return PluginLoader.LoadPluginsOfType(host, folder, type);
		}

		public static string[] Names(AvailablePlugins plugins)
		{
			return plugins.Cast<AvailablePlugin>().Select(p => p.Instance.Name).OrderBy(n => n).ToArray();
		}

		/// <summary>
		/// Writes the value with DataContractSerializer and reads it back, as it crosses processes.
		/// </summary>
		public static T RoundTrip<T>(T value, out string xml)
		{
			DataContractSerializer serializer = new DataContractSerializer(typeof(T));
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.WriteObject(stream, value);
				xml = Encoding.UTF8.GetString(stream.ToArray());
				stream.Position = 0;
				return (T)serializer.ReadObject(stream);
			}
		}
	}

	/// <summary>
	/// A host of the client kind alone, which the loader hands to client plugins only.
	/// </summary>
	class ClientHost : IClientPluginHost
	{
		public void InitializeSetting(IPlugin plugin, PluginSetting setting) { }
		public void AddOrUpdateSetting(IPlugin plugin, PluginSetting setting) { }
		public PluginSetting GetSetting(IPlugin plugin, PluginSetting setting) { return setting; }
		public void LogError(IPlugin plugin, string message) { }
		public void LogError(IPlugin plugin, string message, Exception exception) { }
		public void LogDebug(IPlugin plugin, string message) { }
		public void LogDebug(IPlugin plugin, string message, Exception exception) { }
		public void LogInfo(IPlugin plugin, string message) { }
		public void LogInfo(IPlugin plugin, string message, Exception exception) { }
		public IpcServerChannel RegisterServer(Type serverType, string serverName) { return null; }
		public object GetServerReference(Type serverType, string serverName) { return null; }
	}
}
