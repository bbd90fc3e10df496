using System;

namespace Torrimex.Toolkit.SettingsLoader
{
    /// <summary>
    /// Used for setting up an attribute for specifying properties that use the settings loader for loading the setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    [Serializable]
    public class SettingsLoaderAttribute : Attribute
    {
        private string _ConfigName;
        public ConfigValueEnum ConfigValue
        {
            get
            {
                return _ConfigValue;
            }
        }
        private ConfigValueEnum _ConfigValue;
        public string ConfigName
        {
            get
            {
                return _ConfigName;
            }
        }
        /// <summary>
        /// With no value kind given, the attribute is Undefined, so LoadSettings skips the property
        /// and it must be set by hand.
        /// </summary>
        public SettingsLoaderAttribute(string configName)
        {
            _ConfigName = configName;
            _ConfigValue = ConfigValueEnum.Undefined;
        }
        /// <summary>
        /// The caller picks which stored value to use. Passing Undefined has the same effect as the
        /// one-argument constructor.
        /// </summary>
        public SettingsLoaderAttribute(string configName, ConfigValueEnum configValue)
        {
            _ConfigName = configName;
            _ConfigValue = configValue;
        }
    }
}
