namespace Mirilix.Utilities {
    using System;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Messages to the user, from the project's string resources
    /// </summary>
    public class PushbuttonPub {
        private static readonly ResourceManager s_messages = new ResourceManager("Mirilix.Tab.Utilities.PushbuttonPub", typeof(PushbuttonPub).Assembly);

        /// <summary>
        /// Show the message that the key names over the owner window, titled as the owner's form
        /// </summary>
        public static DialogResult MsgBox (IntPtr owner, string key) {
            Control window = Control.FromHandle(owner);
            Form form = window == null ? null : window.FindForm();
            return MessageBox.Show(window, s_messages.GetString(key), form == null ? "" : form.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
