/*
 * Drives PluginLoader.LoadPluginsOfType against the plugins folder beside the tests, which holds
 * SamplePlugin.dll and TestPlugins.dll, and against folders the tests fill themselves. The tests
 * pin down which types count as plugins, which host each plugin receives, and that a failing type
 * or file is logged and left out without ending the load. They also pin down which files are
 * scanned and how a loaded file is later resolved by its file name. TestSupport.Load clears the
 * in-memory log before each load, so each error check sees only the events of that load.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Ixledor.Plugin;
using log4net.Core;
using SampleHost;
using Xunit;

namespace Ixledor.Tests
{
	public class PluginLoaderTests
	{
		/// <summary>
		/// The built TestPlugins assembly, which is copied under new names into the folders the
		/// tests create.
		/// </summary>
		static readonly string TestPluginsDll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins", "TestPlugins.dll");

		static string CreateFolder(string name)
		{
			// Folders stay in place between runs; the copies below pass overwrite true so that a
			// rerun still succeeds.
			return Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name)).FullName;
		}

		static AvailablePlugin Named(AvailablePlugins plugins, string name)
		{
			return plugins.Cast<AvailablePlugin>().Single(p => p.Instance.Name == name);
		}

		[Fact]
		public void LoadsTheServerPluginsOfTheFolder()
		{
			ServerHost host = new ServerHost();
			AvailablePlugins plugins = TestSupport.Load(host, typeof(IServerPlugin));

			// The abstract TestPlugin, the internal InternalPlugin and both throwing plugins are
			// missing; ClientPlugin is left out because it is not an IServerPlugin.
			Assert.Equal(new[] { "DialerPlugin", "Sample plugin" }, TestSupport.Names(plugins));
			AvailablePlugin sample = Named(plugins, "Sample plugin");
			Assert.EndsWith("plugins" + Path.DirectorySeparatorChar + "SamplePlugin.dll", Path.GetFullPath(sample.AssemblyPath));
			Assert.Same(host, ((IServerPlugin)sample.Instance).Host);
			// The sample plugin hands its entry to Host in Initialize, so Host was set before it.
			Assert.Single(host.FirewallEntries);
		}

		[Fact]
		public void TakesPublicConcreteTypesOfTheAskedType()
		{
			Assert.Equal(new[] { "ClientPlugin" }, TestSupport.Names(TestSupport.Load(new ClientHost(), typeof(IClientPlugin))));
			// The requested type filters by interface: only DialerPlugin implements IDialerPlugin,
			// so the Sample plugin is left out although it is also a server plugin.
			Assert.Equal(new[] { "DialerPlugin" }, TestSupport.Names(TestSupport.Load(new ServerHost(), typeof(IDialerPlugin))));
			// Asking for IPlugin takes both kinds at once, three plugins across the two files.
			Assert.Equal(new[] { "ClientPlugin", "DialerPlugin", "Sample plugin" }, TestSupport.Names(TestSupport.Load(new ServerHost(), typeof(IPlugin))));
		}

		[Fact]
		public void HandsEachPluginOnlyAHostOfItsKind()
		{
			ServerHost serverHost = new ServerHost();
			AvailablePlugins plugins = TestSupport.Load(serverHost, typeof(IPlugin));
			Assert.Same(serverHost, ((IServerPlugin)Named(plugins, "DialerPlugin").Instance).Host);
			// ClientPlugin is still loaded, but a server host is not handed to it, so its Host
			// stays null.
			Assert.Null(((IClientPlugin)Named(plugins, "ClientPlugin").Instance).Host);

			ClientHost clientHost = new ClientHost();
			plugins = TestSupport.Load(clientHost, typeof(IPlugin));
			Assert.Same(clientHost, ((IClientPlugin)Named(plugins, "ClientPlugin").Instance).Host);
			Assert.Null(((IServerPlugin)Named(plugins, "DialerPlugin").Instance).Host);
		}

		[Fact]
		public void LogsAndLeavesOutPluginsThatThrow()
		{
			AvailablePlugins plugins = TestSupport.Load(new ServerHost(), typeof(IPlugin));

			// Three plugins load; the two throwing plugins drop out and each leaves one error
			// event.
			Assert.Equal(3, plugins.Count);
			LoggingEvent[] errors = TestSupport.Log.GetEvents().Where(e => e.Level == Level.Error).ToArray();
			Assert.Equal(new[] { "Initialize failed", "constructor failed" },
				errors.Select(e => e.ExceptionObject.GetBaseException().Message).OrderBy(m => m, StringComparer.Ordinal));
		}

		[Fact]
		public void TakesOnlyDllFilesThatAreNotInTheBaseDirectory()
		{
			string folder = CreateFolder("mixed");
			File.Copy(TestPluginsDll, Path.Combine(folder, "Good.dll"), true);
			File.Copy(TestPluginsDll, Path.Combine(folder, "Upper.DLL"), true);
			File.Copy(TestPluginsDll, Path.Combine(folder, "Shadowed.dll"), true);
			// This empty namesake in the base directory is the only difference between
			// Shadowed.dll and Good.dll.
			File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shadowed.dll"), "");
			// A file that is not an assembly becomes a single logged error that names the file,
			// not an exception.
			File.WriteAllText(Path.Combine(folder, "broken.dll"), "not an assembly");

			AvailablePlugins loaded = TestSupport.Load(new ServerHost(), typeof(IDialerPlugin), "mixed");

			// Of the three copies of TestPlugins.dll, only Good.dll yields the dialer plugin.
			Assert.Equal("Good.dll", Path.GetFileName(Path.GetFullPath(Assert.Single(loaded.Cast<AvailablePlugin>()).AssemblyPath)));
			Assert.Contains("broken.dll", Assert.Single(TestSupport.Log.GetEvents(), e => e.Level == Level.Error).RenderedMessage);
			// A folder that does not exist gives an empty result rather than an exception.
			Assert.Empty(TestSupport.Load(new ServerHost(), typeof(IPlugin), "no such folder"));
		}

		[Fact]
		public void ResolvesAnAssemblyByTheNameOfItsPluginFile()
		{
			// Mono finds a loaded assembly by its own name by itself, so the plugin file is named
			// otherwise here: only the loader knows that name. Unplugged.dll yields no plugin.
			string folder = CreateFolder("resolving");
			File.Copy(TestPluginsDll, Path.Combine(folder, "Renamed.dll"), true);
			// This copy holds no plugin types, and the failing Assembly.Load below shows that such
			// a file is not made resolvable.
			File.Copy(typeof(Errors).Assembly.Location, Path.Combine(folder, "Unplugged.dll"), true);
			TestSupport.Load(new ServerHost(), typeof(IDialerPlugin), "resolving");

			// The name Renamed resolves only because the loader maps it to the Renamed.dll file it
			// loaded.
			Assert.NotNull(Type.GetType("TestPlugins.DialerPlugin, Renamed"));
			Assert.NotNull(Assembly.Load("Renamed").GetType("TestPlugins.ClientPlugin"));
			Assert.Throws<FileNotFoundException>(() => Assembly.Load("Unplugged"));
		}
	}
}
