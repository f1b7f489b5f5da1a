/*
 * Defines data-contract types for plugin settings: a named, titled and described value, and a
 * collection for one plugin that pairs its GUID and name with settings in a string-keyed
 * dictionary.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixledor.Plugin
{
    [DataContract]
    public class PluginSetting
    {
        [DataMember]
        public string Name;
        [DataMember]
        public string Title;
        [DataMember]
        public string Description;
        [DataMember]
        public object Value;

        /// <summary>
        /// Gives every field an empty string, Value included, so a blank setting has no null
        /// members.
        /// </summary>
        internal PluginSetting()
        {
            Name = "";
            Title = "";
            Description = "";
            Value = "";
        }

        public PluginSetting(string name, string title, string description, object value)
        {
            Name = name;
            Title = title;
            Description = description;
            Value = value;
        }
    }

    [DataContract]
    public class PluginSettingCollection
    {
        [DataMember]
        public string guid;
        [DataMember]
        public string name;
        [DataMember]
        public Dictionary<string, PluginSetting> settings;

        public PluginSettingCollection()
        {
            guid = "";
            name = "";
            settings = new Dictionary<string, PluginSetting>();
        }

        /// <summary>
        /// Takes the plugin's GUID as text and its name; the dictionary starts empty in both
        /// constructors.
        /// </summary>
        public PluginSettingCollection(IPlugin plugin)
        {
            guid = plugin.GUID.ToString();
            name = plugin.Name;
            settings = new Dictionary<string, PluginSetting>();
        }
    }
}
