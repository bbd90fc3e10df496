using System;
using System.Linq;
using System.Reflection;
using Torrimex.Toolkit.ExceptionManagement;
using Torrimex.Toolkit.DisposableBase;

namespace Torrimex.Toolkit.SettingsLoader
{
    /// <summary>
    /// Used for loading settings from a variety of storage mediums.
    /// </summary>
    public abstract class SettingsLoader : DisposableBase.DisposableBase
    {
        /// <summary>
        /// Load all the settings marked with the SettingsLoader attribute.
        /// </summary>
        /// <param name="target">The object to load settings for.</param>
        public void LoadSettings(object target)
        {
            // Any failure, including a null target, is published rather than thrown. Properties
            // already assigned keep their values and the remaining ones are left unset.
            try
            {
                Type type = target.GetType();
                // Only non-public instance properties are considered, so public properties with
                // the attribute are ignored.
                PropertyInfo[] props = type.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance);
                // deserialise from the config file
                foreach (PropertyInfo prop in props)
                {
                    // attributes
                    Attribute[] attrs = Attribute.GetCustomAttributes(prop, typeof(SettingsLoaderAttribute), false);

                    // The attribute allows multiple use, so one property can be assigned several
                    // times here; the last attribute processed wins.
                    foreach (Attribute attr in attrs)
                    {
                        SettingsLoaderAttribute loaderAttr = attr as SettingsLoaderAttribute;

                        // If the config value is Undefined then the property must be set manually.
                        if (loaderAttr != null && loaderAttr.ConfigValue != ConfigValueEnum.Undefined)
                        {
                            // An empty index array is used because the properties are expected to
                            // be non-indexed.
                            object[] index = { };
                            
                            // Look for the setting value of the chosen kind in the config file.
                            string config = loaderAttr.ConfigValue == ConfigValueEnum.LastSet ? GetLastSetValue(loaderAttr.ConfigName) : GetDefaultValue(loaderAttr.ConfigName);

                            // The value is always a string, so the property must accept a string.
                            // Any other type throws, which stops the whole load in the catch
                            // above.
                            prop.SetValue(target, config, index);
                        }
                    }
                }
            }
            catch (Exception e)
            {                
                // Do not rethrow - must not cause crash!
                ExceptionManager.Publish(e);                
            }
        }

        /// <summary>
        /// Gets the last value this setting was set to.
        /// </summary>
        /// <param name="SettingsName">The settings name</param>
        /// <returns>The last set value of this setting</returns>
        public abstract string GetLastSetValue(string SettingsName);

        /// <summary>
        /// Gets the default value of this setting.
        /// </summary>
        /// <param name="SettingsName">The settings name</param>
        /// <returns>The default value of this setting</returns>
        public abstract string GetDefaultValue(string SettingsName);

        /// <summary>
        /// Gets the current value of this setting.
        /// </summary>
        /// <param name="SettingsName">The settings name</param>
        /// <returns>The current value of this setting</returns>
        public abstract string GetValue(string SettingsName);
    }
}
