/*
 * Runs as a file-based program that splits each name=value argument into a dictionary, lets the
 * toolkit loader copy values into the marked private properties of Settings through this
 * subclass's lookups, then prints them. The using block disposes the loader once printing is done.
 */
#:project ../src/Torrimex.Toolkit.csproj
#:property Nullable=disable
using System;
using System.Collections.Generic;
using Torrimex.Toolkit.SettingsLoader;

namespace Torrimex.Toolkit.Example
{
    /// <summary>
    /// Loads settings given on the command line as name=value.
    /// </summary>
    public class CommandLineLoader : SettingsLoader.SettingsLoader
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public CommandLineLoader(string[] args)
        {
            foreach (string arg in args)
            {
                // Split with a count of 2 cuts at the first '=' only, so "url=a=b" stores "a=b"
                // under "url".
                string[] pair = arg.Split('=', 2);
                // An argument with no '=' maps to the empty string, and a repeated name keeps its
                // last value.
                _Values[pair[0]] = pair.Length > 1 ? pair[1] : "";
            }
        }

        /// <summary>
        /// All three lookups read the same dictionary, so the ConfigValueEnum choice on an
        /// attribute makes no difference to the value this loader gives.
        /// </summary>
        public override string GetLastSetValue(string SettingsName)
        {
            return GetValue(SettingsName);
        }

        public override string GetDefaultValue(string SettingsName)
        {
            return GetValue(SettingsName);
        }

        public override string GetValue(string SettingsName)
        {
            string value;
            // A name not given on the command line yields null.
            return _Values.TryGetValue(SettingsName, out value) ? value : null;
        }
    }

    /// <summary>
    /// The settings that the program loads.
    /// </summary>
    public class Settings
    {
        [SettingsLoader("server", ConfigValueEnum.Default)]
        private string Server { get; set; }
        [SettingsLoader("port", ConfigValueEnum.LastSet)]
        private string Port { get; set; }
        [SettingsLoader("user")]
        private string User { get; set; }

        /// <summary>
        /// Prints each setting as name=value.
        /// </summary>
        public void Print()
        {
            Console.WriteLine("server=" + Server);
            Console.WriteLine("port=" + Port);
            Console.WriteLine("user=" + User);
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            using (CommandLineLoader loader = new CommandLineLoader(args))
            {
                Settings settings = new Settings();
                loader.LoadSettings(settings);
                settings.Print();
            }
        }
    }
}
