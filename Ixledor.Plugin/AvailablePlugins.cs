using System;
using System.Collections;

namespace Ixledor.Plugin
{
    /// <summary>
    /// Untyped collection of loaded plugins; Add and Remove accept only AvailablePlugin.
    /// </summary>
    public class AvailablePlugins : CollectionBase
    {
        /// <summary>
        /// Adds the specified plugin to the collection.
        /// </summary>
        /// <param name="pluginToAdd">AvailablePlugin object to add to the collection.</param>
        public void Add(AvailablePlugin pluginToAdd)
        {
            List.Add(pluginToAdd);
        }

        /// <summary>
        /// Removes the specified plug in from the collection.
        /// </summary>
        /// <param name="pluginToRemove">AvailablePlugin object to remove from the collection.</param>
        public void Remove(AvailablePlugin pluginToRemove)
        {
            List.Remove(pluginToRemove);
        }

        /// <summary>
        /// Returns the first plugin whose GUID, name or assembly path equals the argument exactly,
        /// or null when none does.
        /// </summary>
        public AvailablePlugin Find(string pluginNamePathGuid)
        {
            AvailablePlugin found = null;

            foreach (AvailablePlugin p in List)
            {
                // The three checks share one loop, so a name or path that matches an earlier
                // plugin wins over a GUID match later in the list.
                if (p.Instance.GUID.ToString().Equals(pluginNamePathGuid)           // GUID is the preferred way for identifying a plugin
                    || (p.Instance.Name.Equals(pluginNamePathGuid))   // well, plugins should not have the same name
                    || (p.AssemblyPath.Equals(pluginNamePathGuid)))   // using the path as unique identifier is probably not part of the specs but we can handle it anyway
                {                                           
                    found = p;
                    break;
                }
            }

            return found;
        }
    }

    public class AvailablePlugin
    {
        /// <summary>
        /// Defaults to an empty string so Find can compare the path without a null check.
        /// </summary>
        private string myAssemblyPath = "";
        private IPlugin myInstance;

        /// <summary>
        /// Gets or sets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public IPlugin Instance
        {
            get { return myInstance; }
            set { myInstance = value; }
        }

        /// <summary>
        /// Gets or sets the assembly path.
        /// </summary>
        /// <value>The assembly path.</value>
        public string AssemblyPath
        {
            get { return myAssemblyPath; }
            set { myAssemblyPath = value; }
        }
    }
}
