namespace Ixledor.Plugin
{
	/// <summary>
	/// Services the host offers to client plugins; the loader hands it to an IClientPlugin.
	/// </summary>
	public interface IClientPluginHost : IPluginHost
	{
	}
}
