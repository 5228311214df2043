// Stand-in for Android.Content.ISharedPreferences and its editor (Mono.Android): string values kept in an XML file
// in Android's format (<map><string name="key">value</string></map>), read when the preferences are opened and
// written when an edit is applied.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        void Apply();
    }

    internal sealed class SharedPreferences : ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, string> values;

        public SharedPreferences(string file)
        {
            this.file = file;
            // Only <string> entries are read, so ints, booleans and other typed entries of an
            // Android file are lost when Apply rewrites it.
            values = File.Exists(file)
                ? XDocument.Load(file).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
                : new Dictionary<string, string>();
        }

        public string GetString(string key, string defValue) => values.TryGetValue(key, out string value) ? value : defValue;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            // a null value removes the key, as on Android
            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Remove(string key) => PutString(key, null);

            public void Apply()
            {
                foreach (var change in changes)
                    if (change.Value == null)
                        preferences.values.Remove(change.Key);
                    else
                        preferences.values[change.Key] = change.Value;
                changes.Clear();
                Directory.CreateDirectory(Path.GetDirectoryName(preferences.file));
                // Written before Apply returns, whereas Android's apply() updates memory at once
                // and writes the file in the background.
                using var writer = new StreamWriter(preferences.file, false, new UTF8Encoding(false));
                new XDocument(new XElement("map", preferences.values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value))))
                    .Save(writer);
            }
        }
    }
}
