namespace Mirilix.SDK {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// The page setup of one document: a table of values taken from the document itself (native),
    /// from the custom values kept in the document, or from a global page setup. Global page setups
    /// are shared by every document of one host application: one text file each in a folder named
    /// by the application under the common application data folder.
    /// </summary>
    public class APageSetup {
        private const string CustomVariable = "CustomPageSetup";
        private const string DefaultFile    = "DefaultPageSetup";

        private Dictionary<string, string> m_values = new Dictionary<string, string>();
        private Dictionary<string, string> m_committed;
        private string[] m_globalNames = new string[0];
        private string m_defaultPageSetup = "";

        /// <summary>
        /// Start on the choice the document keeps, native when it keeps none
        /// </summary>
        internal APageSetup (ANativeDoc doc) {
            switch(doc.GetVariable("UsePageSetup")) {
                case "1":   Initialize(doc, pbPageSetupTypeEnu.pbCustom);                        break;
                case "2":   InitalizeGlobal(doc, doc.GetVariable("GlobalPageSetupSelected"));    break;
                default:    Initialize(doc, pbPageSetupTypeEnu.pbNative);                        break;
            }
            m_committed = new Dictionary<string, string>(m_values);
        }

        public string NativePageSetupName {
            get { return "Native"; }
        }

        /// <summary>
        /// The names that LoadGlobalPageSetups read
        /// </summary>
        public string[] GlobalPageSetupNames {
            get { return m_globalNames; }
        }

        /// <summary>
        /// The default global page setup's name, "" when there is none
        /// </summary>
        public string DefaultPageSetup {
            get { return m_defaultPageSetup; }
        }

        public object Get (string key) {
            return key == "Medias" ? (object)Media.PaperList() : GetString(key);
        }

        public string GetString (string key) {
            string value;
            return m_values.TryGetValue(key, out value) ? value : "";
        }

        public int GetInt (string key) {
            int value;
            int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public double GetDouble (string key) {
            double value;
            double.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public bool GetBool (string key) {
            return GetString(key) == "1";
        }

        public void Set (string key, object value) {
            m_values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Load the document's own values, or the custom values kept in the document (a copy of the
        /// native ones the first time)
        /// </summary>
        public void Initialize (ANativeDoc doc, pbPageSetupTypeEnu type) {
            Load(doc, type, type == pbPageSetupTypeEnu.pbCustom ? doc.GetVariable(CustomVariable) : null);
        }

        /// <summary>
        /// Load a global page setup's values
        /// </summary>
        public void InitalizeGlobal (ANativeDoc doc, string name) {
            string file = GlobalFile(doc.AppName, name);
            Load(doc, pbPageSetupTypeEnu.pbGlobal, File.Exists(file) ? File.ReadAllText(file) : null);
            Set("GlobalPageSetupSelected", name);
        }

        /// <summary>
        /// Reread the global page setups of the document's application
        /// </summary>
        public void LoadGlobalPageSetups (ANativeDoc doc) {
            string folder = GlobalFolder(doc.AppName);
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.txt") : new string[0];
            m_globalNames = Array.ConvertAll(files, Path.GetFileNameWithoutExtension);
            Array.Sort(m_globalNames, StringComparer.OrdinalIgnoreCase);

            string defaultFile = DefaultPageSetupFile(doc.AppName);
            m_defaultPageSetup = File.Exists(defaultFile) ? File.ReadAllText(defaultFile).Trim() : "";
        }

        /// <summary>
        /// Whether the application's global page setups can be written
        /// </summary>
        public static bool IsGlobalWritable (string appName) {
            try {
                string probe = Path.Combine(Directory.CreateDirectory(GlobalFolder(appName)).FullName, "write.probe");
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            } catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Commit the values after OK: the document keeps the choice, custom values are kept in the
        /// document and a global's values are written under its name. Restore returns to this state.
        /// </summary>
        public void Update (ANativeDoc doc, string name) {
            string usePageSetup = GetString("UsePageSetup");
            doc.SetVariable("UsePageSetup", usePageSetup);
            if(usePageSetup == "1")
                doc.SetVariable(CustomVariable, Format());
            if(usePageSetup == "2") {
                doc.SetVariable("GlobalPageSetupSelected", name);
                if(IsGlobalWritable(doc.AppName))
                    SaveGlobal(doc, name);
            }
            m_committed = new Dictionary<string, string>(m_values);
        }

        /// <summary>
        /// Go back to the state of the last Update, or of when the page setup was made
        /// </summary>
        public void Restore () {
            m_values = new Dictionary<string, string>(m_committed);
        }

        /// <summary>
        /// Write the current values as the global page setup of that name
        /// </summary>
        public void SaveGlobal (ANativeDoc doc, string name) {
            File.WriteAllText(GlobalFile(doc.AppName, name), Format());
        }

        public void DeleteGlobal (ANativeDoc doc, string name) {
            File.Delete(GlobalFile(doc.AppName, name));
            if(name == m_defaultPageSetup)
                File.Delete(DefaultPageSetupFile(doc.AppName));
        }

        public void SetDefaultPageSetup (ANativeDoc doc, string name) {
            File.WriteAllText(DefaultPageSetupFile(doc.AppName), name);
        }

        /// <summary>
        /// Fill the table with the document's own values, then with the stored values over them
        /// </summary>
        private void Load (ANativeDoc doc, pbPageSetupTypeEnu type, string stored) {
            m_values.Clear();
            Set("UseStandardMargins", "0");
            Set("PaperMarginTop", doc.TopMargin);
            Set("PaperMarginBottom", doc.BottomMargin);
            Set("PaperMarginLeft", doc.LeftMargin);
            Set("PaperMarginRight", doc.RightMargin);
            Set("PaperGutter", doc.Gutter);
            Set("PaterGutterPosition", doc.GutterPosition);
            Set("DrawingColor", 1);
            // The document's paper is shown as a custom size.
            Set("PlotSizeType", 2);
            Set("PaperWidth", doc.PageWidth);
            Set("PaperHeight", doc.PageHeight);
            Set("PageOrientation", doc.PageWidth > doc.PageHeight ? 1 : 0);
            Set("PaperScaleType", 0);

            if(stored != null) {
                foreach(string line in stored.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
                    int equals = line.IndexOf('=');
                    if(equals > 0)
                        m_values[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }

            // The unit is always the document's.
            Set("NativeUnit", (int)doc.MeasurementUnit);
            Set("UsePageSetup", (int)type);
        }

        /// <summary>
        /// The values as text, one key=value a line
        /// </summary>
        private string Format () {
            StringBuilder text = new StringBuilder();
            foreach(KeyValuePair<string, string> value in m_values)
                text.Append(value.Key).Append('=').Append(value.Value).Append('\n');
            return text.ToString();
        }

        private static string GlobalFolder (string appName) {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), appName);
        }

        private static string DefaultPageSetupFile (string appName) {
            return Path.Combine(GlobalFolder(appName), DefaultFile);
        }

        private static string GlobalFile (string appName, string name) {
            return Path.Combine(GlobalFolder(appName), name + ".txt");
        }
    }
}
