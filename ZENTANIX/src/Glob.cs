using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Components;
using JCommon;

namespace ZENTANIX
{
    /// <summary>
    /// What the programming software's windows share: the combo lists, the language manager,
    /// messages and the texts of the current language (Glob.resx and Glob.zh-CN.resx).
    /// </summary>
    public static class Glob
    {
        private static readonly ResourceManager s_strings = new ResourceManager(typeof(Glob));

        public static ComboxUtil Comb = new ComboxUtil();

        /// <summary>
        /// Raised with the culture name ("en", "zh-CN") when the language changes.
        /// </summary>
        public static ViewMng m_LangMnt = new ViewMng();

        /// <summary>
        /// Fills each combo with the list of the same position in the current language.
        /// </summary>
        public static void UpdateCombobox(ComboBox[] combos, string[] listNames)
        {
            for (int index = 0; index < combos.Length; index++)
            {
                Comb.UpdateCombox(combos[index], listNames[index]);
            }
        }

        public static void Print(string msg)
        {
            Print(msg, true);
        }

        /// <summary>
        /// Shows a message: information when isInfo is true, else a warning.
        /// </summary>
        public static void Print(string msg, bool isInfo)
        {
            MessageBox.Show(msg, "ZENTANIX", MessageBoxButtons.OK, isInfo ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        public static string GetString(string key)
        {
            return s_strings.GetString(key, CultureInfo.CurrentUICulture);
        }
    }
}
