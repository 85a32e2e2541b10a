// Stand-in for a Word document. Word is the host application and cannot run here: this class
// takes its place with a document's own page setup (Letter paper, fixed margins), its document
// variables kept in memory, and the application's name "Word".
namespace Stubs {
    using System.Collections.Generic;
    using Mirilix.SDK;
    using Mirilix.Tab;

    public class WordDocument : ANativeDoc {
        private readonly Dictionary<string, string> m_variables = new Dictionary<string, string>();
        private readonly string m_appName;
        private readonly UnitHandlingUpDown.UnitHandlingEnum m_unit;

        public WordDocument (string appName = "Word", UnitHandlingUpDown.UnitHandlingEnum unit = UnitHandlingUpDown.UnitHandlingEnum.Inches) {
            m_appName   = appName;
            m_unit      = unit;
        }

        public override string AppName { get { return m_appName; } }
        public override UnitHandlingUpDown.UnitHandlingEnum MeasurementUnit { get { return m_unit; } }
        public override double TopMargin { get { return 72; } }
        public override double BottomMargin { get { return 72; } }
        public override double LeftMargin { get { return 90; } }
        public override double RightMargin { get { return 90; } }
        public override double Gutter { get { return 0; } }
        public override string GutterPosition { get { return "Left"; } }
        public override double PageWidth { get { return 612; } }
        public override double PageHeight { get { return 792; } }

        public override string GetVariable (string name) {
            string value;
            return m_variables.TryGetValue(name, out value) ? value : null;
        }

        public override void SetVariable (string name, string value) {
            m_variables[name] = value;
        }
    }
}
