using System.Windows.Forms;

namespace ZENTANIX
{
    /// <summary>
    /// The base of the programming software's child windows.
    /// </summary>
    public class WfmBase : Form
    {
        /// <summary>
        /// True while the window fills its controls from the data, so that their change handlers
        /// store nothing back.
        /// </summary>
        protected bool m_isAssign;
    }
}
