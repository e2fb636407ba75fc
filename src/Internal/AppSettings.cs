/*
 * Keeps named string settings in memory and mirrors them to settings.xml in a dbAnalyst folder
 * under the application-data folder. The file has one child element per setting under a settings
 * root. Initialize must run first, since GetValue and SetValue rely on the path and dictionary it
 * sets. Each property setter rewrites the whole file at once.
 */
namespace dbAnalyst
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    // The user's settings, kept between runs in a small XML file in the user's application-data folder
    public static class AppSettings
    {
        private static string _fileName;
        private static Dictionary<string, string> _values;

        public static void Initialize()
        {
            _fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dbAnalyst", "settings.xml");
            _values = new Dictionary<string, string>();
            if (File.Exists(_fileName))
            {
                // A repeated element name keeps the last value read, and a missing file leaves
                // every setting empty.
                foreach (XElement e in XElement.Load(_fileName).Elements())
                    _values[e.Name.LocalName] = e.Value;
            }
        }

        public static string Application_LastFiles { get { return GetValue("Application_LastFiles"); } set { SetValue("Application_LastFiles", value); } }

        public static string Application_LastFileSelectionFolder { get { return GetValue("Application_LastFileSelectionFolder"); } set { SetValue("Application_LastFileSelectionFolder", value); } }

        public static string Application_CompareUtility { get { return GetValue("Application_CompareUtility"); } set { SetValue("Application_CompareUtility", value); } }

        // PRIVATE
        private static string GetValue(string name)
        {
            string value;
            // An unset name reads as an empty string.
            return _values.TryGetValue(name, out value) ? value : string.Empty;
        }

        private static void SetValue(string name, string value)
        {
            _values[name] = value;
            // Creating the folder first lets the first save succeed when no settings file exists
            // yet.
            Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
            new XElement("settings", _values.Select(v => new XElement(v.Key, v.Value))).Save(_fileName);
        }
    }
}
