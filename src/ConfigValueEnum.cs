using System.Linq;
using System.Reflection;


namespace Torrimex.Toolkit.SettingsLoader
{
    /// <summary>
    /// When deserialising from the app.config file specifies which value to use.
    /// </summary>
    [Obfuscation(Feature = "renaming", Exclude = true)] 
    public enum ConfigValueEnum : byte
    {
        Default,
        LastSet,
        /// <summary>
        /// LoadSettings compares against this member to decide which properties to skip.
        /// </summary>
        Undefined // used if the property shouldn't be set by the settings loader.
    }
}
