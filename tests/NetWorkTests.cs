/*
 * Tests the network window that MainFrm opens from its menu, against the shared radio stub. Each
 * test sets MainFrm.Curr_Network before building MainFrm, opens the window by clicking the menu
 * item, and changes controls reached by their private field names. It then checks the fields of
 * the SNetwork that the window stores back. Read and write go to the stub through the COM port
 * saved in the constructor, and their message boxes are closed and collected by Ui.Run.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZENTANIX;
using ZENTANIX.Dal;

namespace Tests
{
    /// <summary>
    /// The network window as MainFrm opens it from its menu.
    /// </summary>
    public class NetWorkTests : IClassFixture<Radio>
    {
        private readonly Radio m_radio;

        /// <summary>
        /// This runs before every test. A test that stops and restarts the radio moves it to a new
        /// device name, so saving the port here keeps the next test on the live stub.
        /// </summary>
        public NetWorkTests(Radio radio)
        {
            m_radio = radio;
            new ZENTANIX.Pol.WebManagement().SaveCOM(radio.Port);
        }

        private static ToolStripMenuItem Menu(MainFrm main, string text)
        {
            // Searches the top-level items and their direct drop-down items only, and First throws
            // if no item has the text.
            return main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(i.DropDownItems.OfType<ToolStripMenuItem>())).First(i => i.Text == text);
        }

        private static WfmNetWork Open(MainFrm main)
        {
            Menu(main, "Network").PerformClick();
            Application.DoEvents();
            // Single fails if the menu ever opened a second instance of the window.
            return main.MdiChildren.OfType<WfmNetWork>().Single();
        }

        private static T Get<T>(WfmNetWork window, string name)
        {
            return Ui.Get<T>(window, name);
        }

        private static MainFrm Start(SNetwork network)
        {
            // The captions and messages asserted are English, and the English menu item exists
            // only under that culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            // This is set before MainFrm is built, so the window opened from the menu shows this
            // network.
            MainFrm.Curr_Network = network;
            MainFrm main = new MainFrm();
            Ui.Show(main);
            return main;
        }

        [Fact]
        public void TheWindowOpensOnceShowsTheNetworkAndOpensAgainAfterClosing()
        {
            using (MainFrm main = Start(new SNetwork { sAccount = "abc099", sPttBackTime = 2 }))
            {
                WfmNetWork window = Open(main);
                // Clicking the menu again while the window is open brings back the same instance.
                Assert.Same(window, Open(main));
                Assert.Equal("abc099", Get<TextBox>(window, "textBox_sAccount").Text);
                // sPttBackTime 2 is shown as the third exit time item, "10 s".
                Assert.Equal("10 s", Get<ComboBox>(window, "comboBox_ExitTime").Text);
                window.Close();
                Application.DoEvents();
                // Once closed, the menu creates a new window.
                Assert.NotSame(window, Open(main));
            }
        }

        [Fact]
        public void EveryEditIsStored()
        {
            using (MainFrm main = Start(new SNetwork()))
            {
                WfmNetWork window = Open(main);
                CheckBox apn = Get<CheckBox>(window, "checkBox_s1Enable");
                // The APN boxes stay disabled until the enable box is ticked.
                Assert.False(Get<TextBox>(window, "textBox_s1Apn").Enabled);
                apn.Checked = true;
                Assert.True(Get<TextBox>(window, "textBox_s1Apn").Enabled && Get<TextBox>(window, "textBox_s1ApnPsw").Enabled);
                string[] texts = { "textBox_sAccount", "textBox_sPassWord", "textBox_s1Apn", "textBox_s1ApnUserName", "textBox_s1ApnPsw", "textBox_Factory1", "textBox_Factory2" };
                foreach (string name in texts)
                {
                    Get<TextBox>(window, name).Text = name;
                }
                string[] checks = { "checkBox__sAccountAdd", "checkBox_TxTone", "checkBox_LostHit", "checkBox_PhoneFuntion" };
                foreach (string name in checks)
                {
                    Get<CheckBox>(window, name).Checked = true;
                }
                string[] combos = { "comboBox_ExitTime", "comboBox_TTSVolume", "comboBox_ToneQuality", "comboBox_TimeTurn", "comboBox_Operation", "comboBox_NetSelect" };
                foreach (string name in combos)
                {
                    Get<ComboBox>(window, name).SelectedIndex = 1;
                }
                Get<ComboBox>(window, "comboBox_s1Local").SelectedIndex = 7;
                Get<TextBox>(window, "textBox_s1UrlSet").Text = "http://x/";

                SNetwork network = MainFrm.Curr_Network;
                Assert.Equal(new[] { "textBox_sAccount", "textBox_sPassWord", "textBox_s1Apn", "textBox_s1ApnUserName", "textBox_s1ApnPsw", "textBox_Factory1", "textBox_Factory2", "http://x/" },
                    new[] { network.sAccount, network.sPassword, network.sApnAccount, network.sApnUserName, network.sApnPassword, network.sManufacturerId1, network.sManufacturerId2, network.sUrlSet });
                // Every edited combo was set to index 1 and every box ticked, so each of those
                // bytes is 1, and the region index 7 is stored as sCountry 7.
                Assert.Equal(new byte[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 7 },
                    new[] { network.sApnUrlEnable, network.sAccountAdd, network.sTxTone, network.sOfflineTone, network.sTelephoneFun, network.sPttBackTime, network.sTtsVolume, network.sSoundQuality, network.sTimeAdjustment, network.sOperator, network.sNetworkSel, network.sCountry });
            }
        }

        private static string[] Shown(WfmNetWork window)
        {
            return new[] { Get<ComboBox>(window, "comboBox_NetWork").Text, Get<ComboBox>(window, "comboBox_s1Local").Text, Get<TextBox>(window, "textBox_s1UrlSet").Text };
        }

        [Fact]
        public void TheNetworkTypeSwapsTheRegionListAndTheRegionFillsTheServer()
        {
            // The window starts on type 1, so the change to index 0 below really fires.
            using (MainFrm main = Start(new SNetwork { sPlatForm = 1 }))
            {
                WfmNetWork window = Open(main);
                ComboBox type = Get<ComboBox>(window, "comboBox_NetWork");
                ComboBox region = Get<ComboBox>(window, "comboBox_s1Local");
                type.SelectedIndex = 0;
                // Type 0 loads a 24-region list, selects region 3, fills the server address from
                // it, and stores sCountry 3.
                Assert.Equal(24, region.Items.Count);
                Assert.Equal(3, region.SelectedIndex);
                Assert.Equal("http://blc%d.smart-ptt.com:29999/", Get<TextBox>(window, "textBox_s1UrlSet").Text);
                Assert.Equal(3, MainFrm.Curr_Network.sCountry);
                type.SelectedIndex = 3;
                // Type 3 swaps in a two-region list with the second region selected, and stores
                // the type in sPlatForm.
                Assert.Equal(new[] { "China", "Global" }, region.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(1, region.SelectedIndex);
                Assert.Equal(3, MainFrm.Curr_Network.sPlatForm);
                type.SelectedIndex = 2;
                // Type 2 leaves no region selected, and sCountry falls back to 0.
                Assert.Equal(-1, region.SelectedIndex);
                Assert.Equal(0, MainFrm.Curr_Network.sCountry);
            }
        }

        [Fact]
        public void WriteStepsTheAccountAndReadBringsTheNetworkBack()
        {
            // With sAccountAdd 1, a successful write also steps the account, so "abc099" must
            // become "abc100".
            SNetwork written = new SNetwork { sAccount = "abc099", sAccountAdd = 1, sPassword = "pw", sApnAccount = "apn", sApnUserName = "user", sApnPassword = "apnpw", sUrlSet = "http://u/", sCountry = 0, sPlatForm = 3, sApnUrlEnable = 1, sPttBackTime = 2, sTtsVolume = 3, sSoundQuality = 1, sTimeAdjustment = 1, sOperator = 2, sNetworkSel = 3, sTxTone = 1, sOfflineTone = 1, sTelephoneFun = 1, sManufacturerId1 = "m1", sManufacturerId2 = "m2" };
            using (MainFrm main = Start(written))
            {
                WfmNetWork window = Open(main);
                Assert.Equal(new[] { "Write successfully." }, Ui.Run(() => Get<Button>(window, "button_WriteAccount").PerformClick()));
                Assert.Equal("abc100", MainFrm.Curr_Network.sAccount);
                // The text box follows the stepped account too, not only the data.
                Assert.Equal("abc100", Get<TextBox>(window, "textBox_sAccount").Text);
                SNetwork stepped = MainFrm.Curr_Network;
                window.Close();
                window = Open(main);
                // The reopened window shows the saved type, region 0 and the saved server address.
                Assert.Equal(new[] { "GWSD", "China", "http://u/" }, Shown(window));
                Assert.Equal(stepped, MainFrm.Curr_Network);
                // The type is moved away first, so the read must put the radio's type back on
                // screen.
                Get<ComboBox>(window, "comboBox_NetWork").SelectedIndex = 0;
                Assert.Equal(new[] { "Read successfully." }, Ui.Run(() => Get<Button>(window, "button_ReadAccount").PerformClick()));
                // The read brings back "abc099", the account as it was written before the step, so
                // the radio holds the unstepped value.
                Assert.Equal("abc099", Get<TextBox>(window, "textBox_sAccount").Text);
                Assert.Equal(new[] { "GWSD", "China", "http://u/" }, Shown(window));
                Assert.Equal(written, MainFrm.Curr_Network);
            }
        }

        [Fact]
        public void WithTheRadioStoppedReadAndWriteReportTheTimeout()
        {
            using (MainFrm main = Start(new SNetwork { sAccount = "abc099" }))
            {
                WfmNetWork window = Open(main);
                // The radio is stopped only after the window is open, so both buttons meet a dead
                // port, and finally restarts the stub for the remaining tests.
                m_radio.Stop();
                try
                {
                    string timeout = "Communication timeout. Please check the radio and the COM port.";
                    Assert.Equal(new[] { timeout }, Ui.Run(() => Get<Button>(window, "button_ReadAccount").PerformClick()));
                    Assert.Equal(new[] { timeout }, Ui.Run(() => Get<Button>(window, "button_WriteAccount").PerformClick()));
                }
                finally
                {
                    m_radio.Start();
                }
            }
        }

        [Fact]
        public void TheAccountStepsOnlyItsTrailingDigitsAfterTheFirstCharacter()
        {
            using (MainFrm main = Start(new SNetwork { sAccountAdd = 1 }))
            {
                WfmNetWork window = Open(main);
                TextBox account = Get<TextBox>(window, "textBox_sAccount");
                // Each pair is the account before and after one write. "abc" and "12账" have no
                // trailing digits and stay the same, and "7" has no digits after its first
                // character. "12345" becomes "12346", and "ab009" becomes "ab10" because the
                // number 10 is written without the leading zeros.
                foreach (string[] step in new[] { new[] { "abc", "abc" }, new[] { "12345", "12346" }, new[] { "7", "7" }, new[] { "ab009", "ab10" }, new[] { "12账", "12账" } })
                {
                    account.Text = step[0];
                    Ui.Run(() => Get<Button>(window, "button_WriteAccount").PerformClick());
                    Assert.Equal(step[1], account.Text);
                    Assert.Equal(step[1], MainFrm.Curr_Network.sAccount);
                }
            }
        }

        [Fact]
        public void TheWriteNetworkBoxSetsTheFlag()
        {
            using (MainFrm main = Start(new SNetwork()))
            {
                CheckBox box = Get<CheckBox>(Open(main), "checkBox_wfWriteAccount");
                box.Checked = true;
                // The box sets MainFrm's static bWriteNetwork to 1 and clearing it sets 0.
                Assert.Equal(1, MainFrm.bWriteNetwork);
                box.Checked = false;
                Assert.Equal(0, MainFrm.bWriteNetwork);
            }
        }

        [Fact]
        public void TheLanguageRecaptionsTheWindowAndKeepsEverySelection()
        {
            using (MainFrm main = Start(new SNetwork { sPttBackTime = 2, sOperator = 1, sPlatForm = 3 }))
            {
                // Opening and closing once first makes the checks below run on a reopened window.
                Open(main).Close();
                WfmNetWork window = Open(main);
                // With type 3, index 1 is the second region, "Global", stored as sCountry 1.
                Get<ComboBox>(window, "comboBox_s1Local").SelectedIndex = 1;
                SNetwork network = MainFrm.Curr_Network;
                // Switching the language re-captions the open window, rebuilds the region list in
                // Chinese with the same region selected, and changes the texts Glob returns.
                // Curr_Network must not change.
                Menu(main, "中文").PerformClick();
                Assert.Equal("读账号", Get<Button>(window, "button_ReadAccount").Text);
                Assert.Equal(new[] { "中国", "全球" }, Get<ComboBox>(window, "comboBox_s1Local").Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal("全球", Get<ComboBox>(window, "comboBox_s1Local").Text);
                Assert.Equal("10秒", Get<ComboBox>(window, "comboBox_ExitTime").Text);
                Assert.Equal("中国移动", Get<ComboBox>(window, "comboBox_Operation").Text);
                Assert.Equal("读取成功。", Glob.GetString("UI_ReadSucc"));
                Assert.Equal(1, MainFrm.Curr_Network.sCountry);
                Assert.Equal(network, MainFrm.Curr_Network);
                // Switching back restores the English captions and still keeps every selection and
                // the data.
                Menu(main, "English").PerformClick();
                Assert.Equal("Read account", Get<Button>(window, "button_ReadAccount").Text);
                Assert.Equal("Global", Get<ComboBox>(window, "comboBox_s1Local").Text);
                Assert.Equal(network, MainFrm.Curr_Network);
            }
        }
    }
}
