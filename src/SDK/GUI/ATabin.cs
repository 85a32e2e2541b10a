namespace Mirilix.SDK.GUI {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A tab of the converter's settings dialog. The dialog hands the plugin in, calls LoadSettings
    /// and wires OnOk and OnCancel to its OK and Cancel buttons.
    /// </summary>
    public abstract class ATabin : UserControl {
        protected APlugin m_oPlugin;

        public APlugin Plugin {
            get { return m_oPlugin; }
            set { m_oPlugin = value; }
        }

        public int HelpContextID { get; set; }

        public abstract void LoadSettings ();
        public abstract void OnOk (object sender, EventArgs e);
        public abstract void OnCancel (object sender, EventArgs e);
    }
}
