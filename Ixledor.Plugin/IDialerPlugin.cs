namespace Ixledor.Plugin
{
    /// <summary>
    /// Dialer plugin; the loader gives it a server host, since it derives from IServerPlugin.
    /// </summary>
    public interface IDialerPlugin : IServerPlugin
    {
        /// <summary>
        /// Returns a list of virtual adapters which emulate the host adapter.
        /// </summary>
        /// <returns>Returns emulated adapters.</returns>
        PluggableAdapter[] GetAdapters();

        /// <summary>
        /// Called before the adapter is brought online
        /// </summary>
        /// <param name="adapter"></param>
        bool PreStartup(PluggableAdapter adapter);

        /// <summary>
        /// Called once the adapter was brought online 
        /// The function should return only after the adapter is actually online.
        /// </summary>
        /// <param name="adapter"></param>
        bool PostStartup(PluggableAdapter adapter);

        /// <summary>
        /// Called before the adapter is removed
        /// </summary>
        /// <param name="adapter"></param>
        bool PreShutdown(PluggableAdapter adapter);

        /// <summary>
        /// Called when the adapter is removed
        /// </summary>
        /// <param name="adapter"></param>
        bool PostShutdown(PluggableAdapter adapter);

        /// <summary>
        /// Called when a client connects to the adapter
        /// </summary>
        /// <param name="adapter"></param>
        void OnClientConnect(PluggableAdapter adapter, int numberConnectedClients);

        /// <summary>
        /// Called when the idle status of the adapter changes
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="idle"></param>
        void OnIdle(PluggableAdapter adapter, bool idle);

        /// <summary>
        /// This event is called to check if the adapter can be removed
        /// </summary>
        /// <returns>true, if the adapter can be removed; false, if the adapter is in use and cannot be removed</returns>
        bool IsOkToPause(PluggableAdapter adapter);
    }
}
