/*
 * Holds one name for the page setup list; ToString, which a list control shows, adds "
 * (read-only)" after the name when the entry was made read-only.
 */
namespace Mirilix.SDK.GUI {
    /// <summary>
    /// An entry of the page setup list
    /// </summary>
    public class PageSetupListItem {
        private readonly bool m_bReadOnly;

        public PageSetupListItem (pbPageSetupTypeEnu type, string name, int index, bool readOnly) {
            Name        = name;
            m_bReadOnly = readOnly;
        }

        public string Name { get; private set; }

        public override string ToString () {
            return m_bReadOnly ? Name + " (read-only)" : Name;
        }
    }
}
