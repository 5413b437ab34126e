using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using ZENTANIX.Dal;
using ZENTANIX.Pol;

namespace ZENTANIX
{
    /// <summary>
    /// The programming software's main window. Its child windows open inside it, one of each,
    /// kept by name until they close. It holds the network settings being edited.
    /// </summary>
    public class MainFrm : Form
    {
        public static SNetwork Curr_Network;

        /// <summary>
        /// 1 when the network settings are written with the rest, else 0.
        /// </summary>
        public static int bWriteNetwork;

        private static readonly Dictionary<string, Form> s_openObjs = new Dictionary<string, Form>();

        private readonly WebManagement mnt = new WebManagement();
        private MenuStrip menuStrip;
        private ToolStripComboBox cmbComm;

        public MainFrm()
        {
            menuStrip = new MenuStrip();
            ToolStripMenuItem languageItem = new ToolStripMenuItem("Language");
            languageItem.DropDownItems.Add("English", null, delegate { SetLanguage("en"); });
            languageItem.DropDownItems.Add("中文", null, delegate { SetLanguage("zh-CN"); });
            cmbComm = new ToolStripComboBox();
            cmbComm.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbComm.DropDown += delegate { CheckPorts(); };
            cmbComm.SelectedIndexChanged += delegate { mnt.SaveCOM(cmbComm.Text); };
            menuStrip.Items.Add(new ToolStripMenuItem("Network", null, delegate { OpenNetWork(); }));
            menuStrip.Items.Add(languageItem);
            menuStrip.Items.Add(new ToolStripLabel("COM port"));
            menuStrip.Items.Add(cmbComm);

            IsMdiContainer = true;
            MainMenuStrip = menuStrip;
            Controls.Add(menuStrip);
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "ZENTANIX";
            CheckPorts();
        }

        /// <summary>
        /// Lists the serial ports and selects the saved one, or the first, which is then saved.
        /// </summary>
        private void CheckPorts()
        {
            string saved = mnt.GetCOM();
            cmbComm.Items.Clear();
            cmbComm.Items.AddRange(SerialPort.GetPortNames());
            cmbComm.SelectedIndex = Math.Max(cmbComm.Items.IndexOf(saved), Math.Min(0, cmbComm.Items.Count - 1));
        }

        private void OpenNetWork()
        {
            Form form;
            if (!s_openObjs.TryGetValue("WfmNetWork", out form))
            {
                form = new WfmNetWork();
                form.MdiParent = this;
                s_openObjs[form.Name] = form;
            }
            form.Show();
            form.Activate();
        }

        /// <summary>
        /// Forgets a child window that is closing, so that it opens anew next time.
        /// </summary>
        public static void ReleaseObj(string name)
        {
            s_openObjs.Remove(name);
        }

        private void SetLanguage(string culture)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            Glob.m_LangMnt.ChangeViewElement(culture);
        }
    }
}
