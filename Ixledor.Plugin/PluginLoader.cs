using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using log4net;

namespace Ixledor.Plugin
{
    public class PluginLoader
    {
        /// <summary>
        /// The resolve handler is hooked once per process, before any plugin is loaded, so
        /// dependencies of plugin assemblies can be found.
        /// </summary>
        static PluginLoader()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        static List<FileInfo> PluginDlls = new List<FileInfo>();

        /// <summary>
        /// Resolves a failed assembly load by matching the simple name against assemblies that
        /// already yielded a plugin.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            String assemblyName = args.Name.Split(new char[] { ',' })[0];
            String ext = "dll";

            String assemblyFileName = assemblyName + "." + ext;

            lock (PluginDlls)
            {
                foreach (FileInfo pluginDll in PluginDlls)
                {
                    // Match is case-sensitive and limited to files registered by AddPlugin;
                    // returning null lets the runtime report the load failure.
                    if (pluginDll.Name.Equals(assemblyFileName))
                    {
                        Assembly assembly = Assembly.LoadFrom(pluginDll.FullName);
                        return assembly;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Loads the plugin.
        /// </summary>
        /// <param name="FileName">Name of the file.</param>
        /// <param name="type">The type of the class which the plugin must have implemented.</param>
        private static void AddPlugin(IPluginHost host, string FileName, Type type, AvailablePlugins colAvailablePlugins)
        {
            log.Debug("loading assymbly from " + FileName);
            Assembly DLL = Assembly.LoadFrom(FileName);
            bool foundPlugin = false;

            //Loop through all types in the plugin to find the class that implements our specific type.
            foreach (Type availableType in DLL.GetTypes())
            {
                if (availableType.IsPublic && //Only look at public types
                    !availableType.IsAbstract)
                {
                    //Gets a type object of the interface we need the plugins to match
                    Type typeInterface = availableType.GetInterface(type.FullName, true);
                    if (typeInterface != null)
                    {
                        try
                        {
                            AvailablePlugin newPlugin = new AvailablePlugin();
                            newPlugin.AssemblyPath = FileName;
                            newPlugin.Instance = (IPlugin)Activator.CreateInstance(DLL.GetType(availableType.ToString()));
                            // Host is assigned before Initialize, so plugins can use it there; a
                            // host of the wrong kind leaves Host unset.
                            if (newPlugin.Instance is IServerPlugin && host is IServerPluginHost)
                            {
                                ((IServerPlugin)newPlugin.Instance).Host = (IServerPluginHost)host;
                            }
                            else if (newPlugin.Instance is IClientPlugin && host is IClientPluginHost)
                            {
                                ((IClientPlugin)newPlugin.Instance).Host = (IClientPluginHost)host;
                            }
                            newPlugin.Instance.Initialize();
                            colAvailablePlugins.Add(newPlugin);
                            log.Debug("added plugin " + newPlugin.Instance.Name);
                            foundPlugin = true;
                            newPlugin = null;
                        }
                        catch (Exception e)
                        {
                            log.Error("could not load plugin from " + FileName, e);
                        }
                    }
                    typeInterface = null;
                }
            }

            // If at least one plugin has been found in the assembly
            // then add this assembly to the monitored list
            if (foundPlugin)
            {
                lock (PluginDlls)
                {
                    PluginDlls.Add(new FileInfo(FileName));
                }
            }

            DLL = null;
        }

        /// <summary>
        /// Finds the plugins.
        /// </summary>
        /// <param name="Path">The path from the application directory.</param>
        /// <param name="type">The type of the class which the plugin must have implemented.</param>
        /// <returns></returns>
        private static AvailablePlugins FindPlugins(IPluginHost host, String Path, Type type)
        {
            //Create the list of available plugins
            AvailablePlugins colReturn = new AvailablePlugins();

            // The folder is relative to the application base directory, not the working directory;
            // a missing folder yields an empty collection.
            string PluginPath = System.AppDomain.CurrentDomain.BaseDirectory + "\\" + Path;

            if (!System.IO.Directory.Exists(PluginPath))
            {
                return colReturn;
            }

            //Loop through the files.
            foreach (string FileOn in System.IO.Directory.GetFiles(PluginPath))
            {
                log.Debug("looking at file " + FileOn);
                FileInfo PluginFile = new FileInfo(FileOn);
                // Extension check is case-sensitive, and a DLL whose name also exists in the base
                // directory is skipped so it is not loaded twice.
                if (PluginFile.Extension.Equals(".dll")
                    && !System.IO.File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\" + PluginFile.Name))
                {
                    log.Debug("have plugin dll " + PluginFile.FullName);
                    try
                    {
                        AddPlugin(host, FileOn, type, colReturn);
                    }
                    catch (Exception e)
                    {
                        log.Error("AddPlugin failed for " + FileOn, e);
                    }
                }
            }

            return colReturn;
        }

        protected static readonly ILog log = LogManager.GetLogger(typeof(PluginLoader));

        /// <summary>
        /// Loads the available plug ins.
        /// </summary>
        /// <param name="path">The path from the application.</param>
        /// <param name="type">The type of the class which the plugin must have implemented.</param>
        /// <returns></returns>
        public static AvailablePlugins LoadPluginsOfType(IPluginHost host, String path, Type type)
        {
            log.Debug("LoadPluginsOfType(" + path + "," + type.ToString() + "), working directory=" + Directory.GetCurrentDirectory());
            return FindPlugins(host, path, type);
        }
    }
}
