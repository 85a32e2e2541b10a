/*
 * Lists the global page setup files of the document's application and lets the user add them,
 * delete them and pick a default among them. Each button writes or deletes files through the
 * document's shared APageSetup and then calls RefreshList. RefreshList rereads the folder through
 * LoadGlobalPageSetups, so after each action the list and the default label match what is on disk.
 * Add saves whatever values the page setup currently holds, whichever choice produced them.
 */
namespace Mirilix.SDK.GUI {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Adds, deletes and sets the default global page setup of the document's application
    /// </summary>
    public class PageSetupManagementForm : Form {
        private readonly ANativeDoc m_doc;
        private readonly ListBox    m_listBoxNames  = new ListBox();
        private readonly Label      m_labelDefault  = new Label();
        private readonly TextBox    m_textBoxName   = new TextBox();

        public PageSetupManagementForm (ANativeDoc doc) {
            m_doc = doc;

            Text            = "Global Page Setups";
            ClientSize      = new Size(330, 230);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox     = false;
            MinimizeBox     = false;
            StartPosition   = FormStartPosition.CenterParent;

            m_listBoxNames.Name = "listBoxNames";
            m_listBoxNames.SetBounds(10, 10, 200, 150);
            m_labelDefault.SetBounds(10, 168, 200, 20);
            m_textBoxName.Name = "textBoxName";
            m_textBoxName.SetBounds(10, 195, 200, 20);
            Controls.AddRange(new Control[] { m_listBoxNames, m_labelDefault, m_textBoxName });

            AddButton("buttonAdd", "Add", 193, OnAdd);
            AddButton("buttonDelete", "Delete", 10, OnDelete);
            AddButton("buttonDefault", "Set as default", 40, OnSetDefault);
            // OK has no handler: its DialogResult alone closes the modal form. The files are
            // already written by then, so there is nothing to commit or undo.
            AddButton("buttonOk", "OK", 135, null).DialogResult = DialogResult.OK;

            RefreshList();
        }

        /// <summary>
        /// Places each button in the right-hand column at the given top. A null handler leaves the
        /// button without a Click handler, as OK has.
        /// </summary>
        private Button AddButton (string name, string text, int top, EventHandler click) {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.SetBounds(220, top, 100, 25);
            if(click != null)
                button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Save the document's current page setup values as a global of the typed name
        /// </summary>
        private void OnAdd (object sender, EventArgs e) {
            // Surrounding spaces are trimmed, so a name made only of spaces is ignored. An
            // existing name is overwritten, because SaveGlobal writes the whole file again.
            string name = m_textBoxName.Text.Trim();
            if(name.Length == 0)
                return;
            m_doc.PageSetup.SaveGlobal(m_doc, name);
            m_textBoxName.Text = "";
            RefreshList();
        }

        private void OnDelete (object sender, EventArgs e) {
            if(m_listBoxNames.SelectedItem == null)
                return;
            // DeleteGlobal also removes the default marker file when the deleted name is the
            // default, so the label then shows an empty default.
            m_doc.PageSetup.DeleteGlobal(m_doc, (string)m_listBoxNames.SelectedItem);
            RefreshList();
        }

        private void OnSetDefault (object sender, EventArgs e) {
            if(m_listBoxNames.SelectedItem == null)
                return;
            m_doc.PageSetup.SetDefaultPageSetup(m_doc, (string)m_listBoxNames.SelectedItem);
            RefreshList();
        }

        private void RefreshList () {
            APageSetup pageSetup = m_doc.PageSetup;
            // The names and the default are reloaded on the page setup object the document keeps,
            // so later reads of GlobalPageSetupNames from that object see this same list.
            pageSetup.LoadGlobalPageSetups(m_doc);
            m_listBoxNames.Items.Clear();
            m_listBoxNames.Items.AddRange(pageSetup.GlobalPageSetupNames);
            m_labelDefault.Text = "Default: " + pageSetup.DefaultPageSetup;
        }
    }
}
