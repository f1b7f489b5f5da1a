/*
 * Describes firewall entries, each with a fresh GUID string, an accept or drop action, and a list
 * of port or protocol rules.
 */
using System;
using System.Collections.Generic;

namespace Ixledor.Plugin
{
	public class FirewallRule
	{
		public FirewallRule()
		{
		}
	}

	public class FirewallPortRule : FirewallRule
	{
		public uint port;

		public FirewallPortRule( uint port )
		{
			this.port = port;
		}
	}

	public class FirewallProtocolRule : FirewallRule
	{
		public uint protocol;

		public FirewallProtocolRule( PROTOCOL protocol )
		{
			// Stores the enum's numeric value, so PROTOCOL.TCP becomes 6 and PROTOCOL.UDP becomes
			// 17.
			this.protocol = (uint) protocol;
		}
	}

	public class FirewallEntry
	{
		public string GUID;
		public List<FirewallRule> rules;
		public FIREWALL_ACTION action;

		public FirewallEntry( FIREWALL_ACTION action )
		{
			GUID = Guid.NewGuid().ToString();
			this.action = action;
			rules = new List<FirewallRule>();
		}
	}
}
