namespace Example {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Mirilix.SDK;
    using Mirilix.Tab;
    using Stubs;

    /// <summary>
    /// The converter's settings dialog as the add-in shows it: the Page Setup tab, OK and Cancel
    /// </summary>
    public class SettingsDialog : Form {
        public SettingsDialog (APlugin plugin) {
            Text = "Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            Tab = new WordPageSetupTab();
            Tab.Plugin = plugin;
            TabPage page = new TabPage("Page Setup");
            page.Controls.Add(Tab);
            TabControl tabs = new TabControl();
            tabs.TabPages.Add(page);
            tabs.SetBounds(8, 8, Tab.Width + 16, Tab.Height + 34);
            ClientSize = new Size(tabs.Right + 8, tabs.Bottom + 43);

            Button ok = new Button { Text = "OK", Name = "buttonOk", DialogResult = DialogResult.OK };
            ok.SetBounds(ClientSize.Width - 170, tabs.Bottom + 10, 75, 25);
            Button cancel = new Button { Text = "Cancel", Name = "buttonCancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(ClientSize.Width - 83, tabs.Bottom + 10, 75, 25);
            Controls.AddRange(new Control[] { tabs, ok, cancel });

            // Mono closes a modal form as soon as a button sets its DialogResult, before the
            // button's Click handlers run. So the tab's OnOk and OnCancel run as the dialog closes:
            // OK when it closes with OK, where the tab clears DialogResult to keep it open, and
            // Cancel otherwise.
            FormClosing += delegate(object sender, FormClosingEventArgs e) {
                if(DialogResult != DialogResult.OK) {
                    Tab.OnCancel(sender, e);
                    return;
                }
                Tab.OnOk(sender, e);
                e.Cancel = DialogResult == DialogResult.None;
            };

            Tab.LoadSettings();
        }

        public WordPageSetupTab Tab { get; private set; }
    }

    /// <summary>
    /// A window standing for Word, with one document
    /// </summary>
    public class WordWindow : Form {
        private readonly APlugin m_plugin = new APlugin(new WordDocument());

        public WordWindow () {
            Text = "Word (stand-in)";
            ClientSize = new Size(320, 120);
            Button pageSetup = new Button { Text = "Page Setup...", Name = "buttonPageSetup" };
            pageSetup.SetBounds(100, 45, 120, 30);
            pageSetup.Click += delegate {
                using(SettingsDialog dialog = new SettingsDialog(m_plugin))
                    dialog.ShowDialog(this);
            };
            Controls.Add(pageSetup);
        }

        [STAThread]
        static void Main () {
            Application.EnableVisualStyles();
            // As a host does, an add-in's failure is reported and the window stays.
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e) {
                MessageBox.Show(e.Exception.Message, "Word (stand-in)");
            };
            Application.Run(new WordWindow());
        }
    }
}
