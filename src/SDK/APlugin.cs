namespace Mirilix.SDK {
    using System.Windows.Forms;
    using Mirilix.Tab;

    /// <summary>
    /// The converter's plugin inside the host application, handed to each settings tab.
    /// </summary>
    public class APlugin {
        private readonly ANativeDoc m_activeDoc;

        public APlugin (ANativeDoc activeDoc) {
            m_activeDoc = activeDoc;
            GlobalConversionSettings = new ConversionSettings(activeDoc.AppName);
        }

        public ConversionSettings GlobalConversionSettings { get; private set; }

        public ANativeDoc GetActiveDoc () {
            return m_activeDoc;
        }

        /// <summary>
        /// Format the number in a text box. Empty text, or text that is not a number, is left as it is.
        /// </summary>
        public void OnTextFormat (object sender) {
            Control control = (Control)sender;
            double value;
            if(double.TryParse(control.Text, out value))
                control.Text = value.ToString(UnitHandlingUpDown.DOUBLE_FORMAT);
        }
    }

    /// <summary>
    /// Settings that hold for every conversion in the host application
    /// </summary>
    public class ConversionSettings {
        public ConversionSettings (string appName) {
            AppName = appName;
        }

        public string AppName { get; private set; }
    }
}
