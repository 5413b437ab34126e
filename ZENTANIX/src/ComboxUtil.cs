using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace System.Windows.Forms.Components
{
    /// <summary>
    /// Fills combo boxes from the lists of ComboLists.txt, which ships inside the program. A list
    /// starts with a "[Name]" line; each item is a "value|English|Chinese" line. The text shown
    /// follows the current UI culture.
    /// </summary>
    public class ComboxUtil
    {
        public enum ComboFieldType
        {
            Value,
            Text,
        }

        private class ComboItem
        {
            public string Value;
            public string Text;

            public override string ToString()
            {
                return Text;
            }
        }

        private readonly Dictionary<string, List<string[]>> m_lists = new Dictionary<string, List<string[]>>();

        public ComboxUtil()
        {
            using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ComboLists.txt")))
            {
                List<string[]> list = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.StartsWith("["))
                    {
                        list = new List<string[]>();
                        m_lists[line.Trim('[', ']')] = list;
                    }
                    else if (line.Length > 0)
                    {
                        list.Add(line.Split('|'));
                    }
                }
            }
        }

        /// <summary>
        /// Fills the combo with the list; an editable combo also takes typed text.
        /// </summary>
        public void ConstructCombox(ComboBox combo, string listName, bool editable)
        {
            combo.DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            UpdateCombox(combo, listName);
        }

        /// <summary>
        /// Fills the combo with the list in the current language. When the combo already holds
        /// this list, its items are replaced in place, which keeps the selection and raises no
        /// change event; another list replaces the items and leaves nothing selected.
        /// </summary>
        public void UpdateCombox(ComboBox combo, string listName)
        {
            List<string[]> list = m_lists[listName];
            int column = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? 2 : 1;
            bool sameList = (combo.Tag as string) == listName;
            if (!sameList)
            {
                combo.Items.Clear();
                combo.Tag = listName;
            }
            for (int index = 0; index < list.Count; index++)
            {
                ComboItem item = new ComboItem { Value = list[index][0], Text = list[index][column] };
                if (sameList)
                {
                    combo.Items[index] = item;
                }
                else
                {
                    combo.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Selects the item whose value (or text) is the one given, or nothing when none is.
        /// </summary>
        public void SetSelectedItem(ComboBox combo, ComboFieldType fieldType, string value)
        {
            for (int index = 0; index < combo.Items.Count; index++)
            {
                ComboItem item = (ComboItem)combo.Items[index];
                if ((fieldType == ComboFieldType.Value ? item.Value : item.Text) == value)
                {
                    combo.SelectedIndex = index;
                    return;
                }
            }
            combo.SelectedIndex = -1;
        }

        /// <summary>
        /// The selected item's value, or "" when nothing is selected.
        /// </summary>
        public string GetSelectedValue(ComboBox combo)
        {
            ComboItem item = combo.SelectedItem as ComboItem;
            return item == null ? "" : item.Value;
        }
    }
}
