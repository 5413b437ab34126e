using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ZENTANIX
{
    public static class ChangLanguage
    {
        /// <summary>
        /// Applies the form's resources for the culture (such as "en" or "zh-CN") to the form and
        /// to every control in it.
        /// </summary>
        public static void SetLang(string language, Form form, Type formType)
        {
            CultureInfo culture = new CultureInfo(language);
            ComponentResourceManager resources = new ComponentResourceManager(formType);
            resources.ApplyResources(form, "$this", culture);
            Apply(resources, form.Controls, culture);
        }

        private static void Apply(ComponentResourceManager resources, Control.ControlCollection controls, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                resources.ApplyResources(control, control.Name, culture);
                Apply(resources, control.Controls, culture);
            }
        }
    }
}
