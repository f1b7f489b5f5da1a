/*
 * Extends the plugin contract with a settable server host reference.
 */
namespace Ixledor.Plugin
{
	public interface IServerPlugin : IPlugin
	{
		IServerPluginHost Host { get; set; }
	}
}
