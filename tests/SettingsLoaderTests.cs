/*
 * Tests the toolkit's settings loader through a dictionary-backed subclass. One test checks which
 * properties LoadSettings fills and through which lookup, one captures trace output to show that
 * failed loads are published rather than thrown, and one checks that a using block disposes the
 * loader.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Torrimex.Toolkit.SettingsLoader;
using Xunit;

namespace Torrimex.Toolkit.Tests
{
    /// <summary>
    /// A loader over a dictionary, as a caller would write one for its storage medium.
    /// </summary>
    public class DictionaryLoader : SettingsLoader.SettingsLoader
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string> { { "server", "db1" }, { "port", "5432" }, { "user", "sa" } };
        public bool DisposedWith { get; private set; }

        public override string GetLastSetValue(string SettingsName)
        {
            // The "last " and "default " prefixes show in the test result which lookup filled each
            // property.
            return "last " + GetValue(SettingsName);
        }

        public override string GetDefaultValue(string SettingsName)
        {
            return "default " + GetValue(SettingsName);
        }

        public override string GetValue(string SettingsName)
        {
            // The indexer throws KeyNotFoundException for a name not in the dictionary.
            return _Values[SettingsName];
        }

        protected override void Dispose(bool disposing)
        {
            // Records the disposing flag so the using-block test can assert that Dispose(bool) ran
            // with true.
            DisposedWith = disposing;
        }
    }

    public class Settings
    {
        [SettingsLoader("server", ConfigValueEnum.Default)]
        private string Server { get; set; }
        [SettingsLoader("port", ConfigValueEnum.LastSet)]
        private string Port { get; set; }
        /// <summary>
        /// The initial "kept" values on User and Public let the test see that LoadSettings left
        /// them unchanged.
        /// </summary>
        [SettingsLoader("user")]
        private string User { get; set; } = "kept";
        [SettingsLoader("user", ConfigValueEnum.Default)]
        public string Public { get; set; } = "kept";

        public string Loaded()
        {
            return string.Join(",", Server, Port, User, Public);
        }
    }

    public class IntSettings
    {
        /// <summary>
        /// An int property marked for a value this loader returns as a string; the test expects
        /// loading it to trace an ArgumentException.
        /// </summary>
        [SettingsLoader("port", ConfigValueEnum.Default)]
        private int Port { get; set; }
    }

    public class SettingsLoaderTests
    {
        /// <summary>
        /// Collects what is traced.
        /// </summary>
        private class Listener : TraceListener
        {
            public StringBuilder Text = new StringBuilder();

            public override void Write(string message)
            {
                Text.Append(message);
            }

            public override void WriteLine(string message)
            {
                Text.AppendLine(message);
            }
        }

        [Fact]
        public void LoadsMarkedNonPublicProperties()
        {
            Settings settings = new Settings();
            new DictionaryLoader().LoadSettings(settings);
            // Server came through the Default lookup and Port through the LastSet lookup, while
            // the private User with no mode given and the public Public both keep their initial
            // values.
            Assert.Equal("default db1,last 5432,kept,kept", settings.Loaded());
        }

        [Fact]
        public void FailedLoadIsPublishedNotThrown()
        {
            Listener listener = new Listener();
            // The listener is removed in finally so it stops collecting trace output once this
            // test ends, even if a load throws.
            Trace.Listeners.Add(listener);
            try
            {
                DictionaryLoader loader = new DictionaryLoader();
                loader.LoadSettings(null);
                loader.LoadSettings(new IntSettings());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Contains("NullReferenceException", listener.Text.ToString());
            Assert.Contains("ArgumentException", listener.Text.ToString());
        }

        [Fact]
        public void UsingBlockDisposesLoader()
        {
            DictionaryLoader loader;
            using (loader = new DictionaryLoader())
            {
            }
            Assert.True(loader.DisposedWith);
        }
    }
}
