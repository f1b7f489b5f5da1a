/*
 * Extends the plugin contract with a settable client host reference.
 */
namespace Ixledor.Plugin
{
	public interface IClientPlugin : IPlugin
	{
		IClientPluginHost Host { get; set; }
	}
}
