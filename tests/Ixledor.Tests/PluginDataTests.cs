/*
 * Checks the data that loading leaves behind, using the real plugins folder and a fresh ServerHost
 * in each test. It covers how AvailablePlugins.Find picks an entry, the sample plugin's stored
 * setting after a DataContractSerializer round trip, and the firewall entry that the sample plugin
 * hands to the host. Loading runs each plugin's Initialize, and that is where the sample plugin
 * writes both its setting and its entry.
 */
using System.Linq;
using Ixledor.Plugin;
using SampleHost;
using Xunit;

namespace Ixledor.Tests
{
	public class PluginDataTests
	{
		[Fact]
		public void FindsAPluginByGuidNameOrPath()
		{
			AvailablePlugins plugins = TestSupport.Load(new ServerHost(), typeof(IServerPlugin));
			AvailablePlugin sample = plugins.Find("Sample plugin");

			Assert.Equal("Sample plugin", sample.Instance.Name);
			Assert.Same(sample, plugins.Find(sample.Instance.GUID.ToString()));
			Assert.Same(sample, plugins.Find(sample.AssemblyPath));
			Assert.Null(plugins.Find("No plugin"));
		}

		[Fact]
		public void FindTakesTheFirstExactMatchInListOrder()
		{
			AvailablePlugins loaded = TestSupport.Load(new ServerHost(), typeof(IServerPlugin));
			AvailablePlugin sample = loaded.Find("Sample plugin");
			string guid = sample.Instance.GUID.ToString();
			// Matching is exact and case-sensitive: the upper-cased GUID and the lower-cased name
			// both find nothing.
			Assert.Null(loaded.Find(guid.ToUpperInvariant()));
			Assert.Null(loaded.Find("sample plugin"));

			AvailablePlugins plugins = new AvailablePlugins();
			// The DialerPlugin instance is given the sample's GUID text as its path, so one string
			// matches two entries through different fields.
			AvailablePlugin pathLikeGuid = new AvailablePlugin { Instance = loaded.Find("DialerPlugin").Instance, AssemblyPath = guid };
			plugins.Add(pathLikeGuid);
			plugins.Add(sample);
			// The entry that comes first in the list wins, regardless of which field matched.
			Assert.Same(pathLikeGuid, plugins.Find(guid));
			plugins.Remove(pathLikeGuid);
			Assert.Same(sample, plugins.Find(guid));
		}

		[Fact]
		public void PluginSettingsComeBackThroughTheSerializer()
		{
			ServerHost host = new ServerHost();
			IPlugin sample = TestSupport.Load(host, typeof(IServerPlugin)).Find("Sample plugin").Instance;

			string xml;
			PluginSettingCollection settings = TestSupport.RoundTrip(host.Settings[sample.GUID], out xml);

			Assert.Equal(sample.GUID.ToString(), settings.guid);
			Assert.Equal("Sample plugin", settings.name);
			// The plugin keeps only its port setting, and all four of its fields, including the
			// uint value 8080, survive serialization.
			PluginSetting port = Assert.Single(settings.settings).Value;
			Assert.Equal(new object[] { "port", "Port", "TCP port opened in the firewall.", 8080u },
				new[] { port.Name, port.Title, port.Description, port.Value });
		}

		[Fact]
		public void ServerPluginHandsItsFirewallEntryToTheHost()
		{
			ServerHost host = new ServerHost();
			TestSupport.Load(host, typeof(IServerPlugin));

			FirewallEntry entry = Assert.Single(host.FirewallEntries);
			Assert.Equal(FIREWALL_ACTION.ACCEPT, entry.action);
			Assert.Equal(8080u, entry.rules.OfType<FirewallPortRule>().Single().port);
			// PROTOCOL.TCP reaches the rule as the protocol number 6.
			Assert.Equal(6u, entry.rules.OfType<FirewallProtocolRule>().Single().protocol);

			FirewallEntry sameGuid = new FirewallEntry(FIREWALL_ACTION.ACCEPT);
			Assert.NotEqual(entry.GUID, sameGuid.GUID);
			Assert.Empty(sameGuid.rules);
			// A new entry with no rules, given only the same GUID, is enough to remove the stored
			// entry.
			sameGuid.GUID = entry.GUID;
			host.RemoveFirewallEntry(sameGuid);
			Assert.Empty(host.FirewallEntries);
		}
	}
}
