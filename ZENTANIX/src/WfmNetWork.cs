/*
 * Edits a device's network settings: the account and password, the mobile data settings and server
 * address, and a set of device options chosen from combo lists. The form mirrors
 * MainFrm.Curr_Network, with WfmNetWork_ViewElementChanged copying it into the controls and each
 * edit running StoreViewValue, which copies every control back unless m_isAssign or the view
 * manager blocks it. Most change handlers are attached only when the form is shown, and the loader
 * runs right after that. ReadNetworkData fills the controls from the device through CPSService,
 * and WriteNetworkData sends the stored network and then a system reset. Choosing a network type
 * swaps the region list, and choosing a region sets the server address.
 */
using System;
using System.Windows.Forms;
using ZENTANIX;
using ZENTANIX.Pol;
using ZENTANIX.Pol.CpsCore;
using ZENTANIX.Dal;
using JCommon;
using System.Windows.Forms.Components;

namespace ZENTANIX
{
    /// <summary>
    /// Each editable control matches one field of SNetwork, and flags are kept as the bytes 1 and 0
    /// rather than as bools.
    /// </summary>
    public class WfmNetWork : WfmBase
    {
        #region Member Variables

        /// <summary>
        /// Released in Dispose when disposing is true; none of the shown code assigns it, so it
        /// stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl_NetWork;
        private TabPage tabPage_Account;
        private GroupBox groupBox_AccountPsw;
        private TextBox textBox_sAccount;
        private Label label_sAccount;
        private TabPage tabPage_Config;
        private GroupBox groupBox_NetWork;
        private GroupBox groupBox_sSIM1;
        /// <summary>
        /// Its item list depends on the network type: "Contry", "Contry_GWSD" or "Contry_BLD_SL",
        /// as chosen in NW_TextChanged and in the language handler.
        /// </summary>
        private ComboBox comboBox_s1Local;
        private CheckBox checkBox_s1Enable;
        private TextBox textBox_s1UrlSet;
        private Label label_s1UrlSet;
        private TextBox textBox_s1ApnPsw;
        private Label label_s1ApnPsw;
        private TextBox textBox_s1ApnUserName;
        private Label label_s1ApnUserName;
        private TextBox textBox_s1Apn;
        private Label label_s1Apn;
        private CheckBox checkBox__sAccountAdd;
        private TextBox textBox_sPassWord;
        private Label label_sPassWord;
        private CheckBox checkBox_wfWriteAccount;
        private Button button_WriteAccount;
        private Button button_ReadAccount;
        private CheckBox checkBox_s1Exit;
        private GroupBox groupBox_sApnUrl;
        private GroupBox groupBox1;
        private CheckBox checkBox_LostHit;
        /// <summary>
        /// Each combo from here down is filled from a named list by Glob.Comb and read back by
        /// StoreViewValue as a byte parsed from the selected item's value.
        /// </summary>
        private ComboBox comboBox_NetSelect;
        private Label label_NetSelect;
        private ComboBox comboBox_Operation;
        private Label label_Operation;
        private ComboBox comboBox_TimeTurn;
        private Label label_TimeTurn;
        private TextBox textBox_Factory2;
        private Label label_Factory2;
        private TextBox textBox_Factory1;
        private Label label_Factory1;
        private CheckBox checkBox_PhoneFuntion;
        private CheckBox checkBox_TxTone;
        private ComboBox comboBox_ToneQuality;
        private Label label_ToneQuality;
        private ComboBox comboBox_TTSVolume;
        private Label label_TTSVolume;
        private ComboBox comboBox_NetWork;
        private Label label_NetWork;
        private ComboBox comboBox_ExitTime;
        private Label label_ExitTime;

        #endregion

        #region Constructors

        /// <summary>
        /// m_isAssign stays true until the form has been shown and filled, which blocks
        /// StoreViewValue during setup.
        /// </summary>
        public WfmNetWork()
        {
            m_isAssign = true;

            // Must run before the ConstructCombox calls below, which fill the combos that it
            // creates.
            InitializeComponent();

            ////combobox
            Glob.Comb.ConstructCombox(comboBox_s1Local, "Contry", false);
            // The region combo starts with the "Contry" list, whatever network type is loaded
            // later; NW_TextChanged replaces the list once the type combo changes.
            Glob.Comb.ConstructCombox(comboBox_ExitTime, "ExitTime", false);
            Glob.Comb.ConstructCombox(comboBox_NetWork, "NetworkPat", false);
            Glob.Comb.ConstructCombox(comboBox_TTSVolume, "TTSVolume", false);
            Glob.Comb.ConstructCombox(comboBox_ToneQuality, "ToneQuality", false);
            Glob.Comb.ConstructCombox(comboBox_TimeTurn, "TimeTurn", false);
            Glob.Comb.ConstructCombox(comboBox_Operation, "Operation", false);
            Glob.Comb.ConstructCombox(comboBox_NetSelect, "NetSelect", false);

            // The view manager is shared, so this subscription outlives nothing but the form
            // itself; Dispose removes it again.
            ViewMng.GetInstance().ViewElementChanged += new EventHandler<ViewElementChangedEventArgs>(WfmNetWork_ViewElementChanged);

            // Deferring the handlers to Shown keeps the constructor's combo filling from
            // triggering stores or list swaps.
            this.Shown += new EventHandler(WfmNetWork_Shown);

            //多语言提示
            Glob.m_LangMnt.ViewElementChanged += new EventHandler<JCommon.ViewElementChangedEventArgs>(m_LangMnt_ViewElementChanged);
        }
        /// <summary>
        /// Reapplies the language to the labels and rebuilds the combos with translated text. The
        /// two arrays are matched by position, so a combo and its list key must stay at the same
        /// index.
        /// </summary>
        void m_LangMnt_ViewElementChanged(object sender, JCommon.ViewElementChangedEventArgs e)
        {
            ////语言
            ChangLanguage.SetLang(e.Element.ToString(), this, typeof(WfmNetWork));

            // The region list of the network type shown, as NW_TextChanged chooses it, so the
            // region stays selected.
            string localList = (comboBox_NetWork.SelectedIndex == 0) ? "Contry" : (comboBox_NetWork.SelectedIndex == 3) ? "Contry_GWSD" : "Contry_BLD_SL";
            //initialization 此obj能够使用中动态语言
            Glob.UpdateCombobox(
                new ComboBox[]{
                    comboBox_s1Local, comboBox_ExitTime, comboBox_NetWork, comboBox_TTSVolume, comboBox_ToneQuality,
                    comboBox_TimeTurn, comboBox_Operation,comboBox_NetSelect              
            },
                new string[]{
                    localList,      "ExitTime",     "NetworkPat",   "TTSVolume",   "ToneQuality",
                    "TimeTurn",     "Operation", "NetSelect"           
            });
        }

        /// <summary>
        /// Handlers are attached here, after construction, so that loading the initial values does
        /// not fire them. They are attached once per Shown event.
        /// </summary>
        void WfmNetWork_Shown(object sender, EventArgs e)
        {
            // Most text boxes and combos share NW_TextChanged, so each edit ends in a full
            // StoreViewValue rather than a store of one field.
            textBox_sAccount.TextChanged += new EventHandler(NW_TextChanged);
            checkBox__sAccountAdd.CheckedChanged += new EventHandler(checkBox__sAccountAdd_CheckedChanged);

            textBox_sPassWord.TextChanged += new EventHandler(NW_TextChanged);

            textBox_s1Apn.TextChanged += new EventHandler(NW_TextChanged);
            textBox_s1ApnUserName.TextChanged += new EventHandler(NW_TextChanged);
            textBox_s1ApnPsw.TextChanged += new EventHandler(NW_TextChanged);
            textBox_s1UrlSet.TextChanged += new EventHandler(NW_TextChanged);
            // This handler also toggles the four mobile data text boxes, not only the stored flag.
            checkBox_s1Enable.CheckedChanged += new EventHandler(checkBox_s1Enable_CheckedChanged);

            // The region combo also has comboBox_s1Local_SelectedIndexChanged from
            // InitializeComponent; that one runs first and sets the address, then this one stores.
            comboBox_s1Local.SelectedIndexChanged += new EventHandler(NW_TextChanged);

            comboBox_ExitTime.SelectedIndexChanged += new EventHandler(NW_TextChanged);
            comboBox_NetWork.SelectedIndexChanged += new EventHandler(NW_TextChanged);
            comboBox_TTSVolume.SelectedIndexChanged += new EventHandler(NW_TextChanged);
            comboBox_ToneQuality.SelectedIndexChanged += new EventHandler(NW_TextChanged);
            comboBox_TimeTurn.SelectedIndexChanged += new EventHandler(NW_TextChanged);
            comboBox_Operation.SelectedIndexChanged += new EventHandler(NW_TextChanged);
            comboBox_NetSelect.SelectedIndexChanged += new EventHandler(NW_TextChanged);

            checkBox_TxTone.CheckedChanged += new EventHandler(checkBox_TxTone_CheckedChanged);
            checkBox_PhoneFuntion.CheckedChanged += new EventHandler(checkBox_PhoneFuntion_CheckedChanged);
            checkBox_LostHit.CheckedChanged += new EventHandler(checkBox_LostHit_CheckedChanged);

            textBox_Factory1.TextChanged += new EventHandler(NW_TextChanged);
            textBox_Factory2.TextChanged += new EventHandler(NW_TextChanged);

            //net property
            textBox_s1ApnPsw.Enabled = textBox_s1UrlSet.Enabled = textBox_s1ApnUserName.Enabled = textBox_s1Apn.Enabled = false;

            // m_isAssign is still true here unless a view change before showing already ran the
            // loader and cleared it. While it is true, setting the type combo still swaps the
            // region list in NW_TextChanged; only the store is skipped.
            WfmNetWork_ViewElementChanged(this, new ViewElementChangedEventArgs(MainFrm.Curr_Network));
            // From here on, edits are stored into the current network.
            m_isAssign = false;
        }
        /// <summary>
        /// Loads the current network into the controls without storing anything back. The caller
        /// sets m_isAssign, or the Shown handler has not yet attached the change handlers.
        /// </summary>
        private void WfmNetWork_ViewElementChanged(object sender, ViewElementChangedEventArgs e)
        {
            // The event argument is not read; the event only signals that a reload is due, and the
            // data always comes from MainFrm.Curr_Network.
            SNetwork network = MainFrm.Curr_Network;

            // Once the Shown handler has attached the change handlers and m_isAssign is false,
            // each assignment here raises a store of all controls.
            textBox_sAccount.Text = network.sAccount;
            // Flags are stored as bytes, and only 1 counts as checked.
            checkBox__sAccountAdd.Checked = (network.sAccountAdd == 1) ? true : false;

            textBox_sPassWord.Text = network.sPassword;

            textBox_s1Apn.Text = network.sApnAccount;
            textBox_s1ApnUserName.Text = network.sApnUserName;
            textBox_s1ApnPsw.Text = network.sApnPassword;
            // Type, region, server: selecting either of the first two resets the next.
            Glob.Comb.SetSelectedItem(comboBox_NetWork, ComboxUtil.ComboFieldType.Value, network.sPlatForm.ToString());
            Glob.Comb.SetSelectedItem(comboBox_s1Local, ComboxUtil.ComboFieldType.Value, network.sCountry.ToString());
            // Set after the region, so the stored address replaces the template that the region
            // handler wrote when the region was selected.
            textBox_s1UrlSet.Text = network.sUrlSet;
            // Checking the box raises checkBox_s1Enable_CheckedChanged, which enables the four
            // mobile data boxes; if the value is already false, no event fires and they stay as
            // Shown left them.
            checkBox_s1Enable.Checked = (network.sApnUrlEnable == 1) ? true : false;

            // Each byte is matched against the item values as text; for example, sTtsVolume 2 is
            // looked up as "2".
            Glob.Comb.SetSelectedItem(comboBox_ExitTime, ComboxUtil.ComboFieldType.Value, network.sPttBackTime.ToString());
            Glob.Comb.SetSelectedItem(comboBox_TTSVolume, ComboxUtil.ComboFieldType.Value, network.sTtsVolume.ToString());
            Glob.Comb.SetSelectedItem(comboBox_ToneQuality, ComboxUtil.ComboFieldType.Value, network.sSoundQuality.ToString());
            Glob.Comb.SetSelectedItem(comboBox_TimeTurn, ComboxUtil.ComboFieldType.Value, network.sTimeAdjustment.ToString());
            Glob.Comb.SetSelectedItem(comboBox_Operation, ComboxUtil.ComboFieldType.Value, network.sOperator.ToString());
            Glob.Comb.SetSelectedItem(comboBox_NetSelect, ComboxUtil.ComboFieldType.Value, network.sNetworkSel.ToString());

            checkBox_TxTone.Checked = (network.sTxTone == 1) ? true : false;
            checkBox_LostHit.Checked = (network.sOfflineTone == 1) ? true : false;
            checkBox_PhoneFuntion.Checked = (network.sTelephoneFun == 1) ? true : false;

            textBox_Factory1.Text = network.sManufacturerId1;
            textBox_Factory2.Text = network.sManufacturerId2;

            // Clears the guard, so later edits are stored again.
            m_isAssign = false;
        }

        /// <summary>
        /// Copies every control into MainFrm.Curr_Network. It does nothing while the form is being
        /// filled (m_isAssign) or while the view manager is switching. Without that guard, filling
        /// one field would write half-loaded values back for the others.
        /// </summary>
        private void StoreViewValue()
        {
            // One variable is reused for every combo, and each TryParse overwrites it, so no
            // combo's value carries over to the next field.
            byte valuebyte = 0;

            // IsOnChanging is checked as well, so a store raised while the view manager switches
            // networks cannot write one network's controls into another.
            if (m_isAssign || ViewMng.GetInstance().IsOnChanging)
            {
                return;
            }

            SNetwork network = MainFrm.Curr_Network;
            network.sAccount = textBox_sAccount.Text;
            // Stored as 1 or 0, which matches the loader's test for exactly 1.
            network.sAccountAdd = (checkBox__sAccountAdd.Checked) ? (byte)1 : (byte)0;
            network.sPassword = textBox_sPassWord.Text;
            network.sApnAccount = textBox_s1Apn.Text;
            network.sApnUserName = textBox_s1ApnUserName.Text;
            network.sApnPassword = textBox_s1ApnPsw.Text;
            network.sUrlSet = textBox_s1UrlSet.Text;
            // If byte.TryParse fails, for example when no item is selected, valuebyte becomes 0.
            // That 0 is stored, not the previous value. The same holds for every combo below.
            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_s1Local), out valuebyte);
            network.sCountry = valuebyte;
            network.sApnUrlEnable = (checkBox_s1Enable.Checked) ? (byte)1 : (byte)0;

            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_ExitTime), out valuebyte);
            network.sPttBackTime = valuebyte;
            // The type combo's value is stored here; its index, not its value, is what
            // NW_TextChanged uses to pick the region list.
            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_NetWork), out valuebyte);
            network.sPlatForm = valuebyte;
            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_TTSVolume), out valuebyte);
            network.sTtsVolume = valuebyte;
            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_ToneQuality), out valuebyte);
            network.sSoundQuality = valuebyte;
            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_TimeTurn), out valuebyte);
            network.sTimeAdjustment = valuebyte;
            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_Operation), out valuebyte);
            network.sOperator = valuebyte;
            byte.TryParse(Glob.Comb.GetSelectedValue(comboBox_NetSelect), out valuebyte);
            network.sNetworkSel = valuebyte;

            // The same 1 or 0 encoding as the account step flag.
            network.sTxTone = (checkBox_TxTone.Checked) ? (byte)1 : (byte)0;
            network.sOfflineTone = (checkBox_LostHit.Checked) ? (byte)1 : (byte)0;
            network.sTelephoneFun = (checkBox_PhoneFuntion.Checked) ? (byte)1 : (byte)0;

            network.sManufacturerId1 = textBox_Factory1.Text;
            network.sManufacturerId2 = textBox_Factory2.Text;

            // Assigns the copy back so the change reaches MainFrm.Curr_Network even if the network
            // type is a struct.
            MainFrm.Curr_Network = network;
        }

        #endregion

        /// <summary>
        /// Shared change handler for the text fields and combos. A change of network type also
        /// swaps the region list before storing.
        /// </summary>
        void NW_TextChanged(object sender, EventArgs e)
        {
            // Only the type combo needs extra work; every other sender goes straight to the store.
            if (sender == comboBox_NetWork)
            {
                // Each network type has its own region list and default region. Setting
                // SelectedIndex fires the region handler, which replaces the server address.
                switch (comboBox_NetWork.SelectedIndex)
                {
                    // Type index 0 loads "Contry" and selects region 3, which the region handler
                    // maps to an address template. The list must hold at least four items, since
                    // setting SelectedIndex past the end throws ArgumentOutOfRangeException.
                    case 0://BTM
                        Glob.UpdateCombobox(new ComboBox[] { comboBox_s1Local }, new string[] { "Contry" });
                        comboBox_s1Local.SelectedIndex = 3;
                        break;
                    // Type index 3 loads "Contry_GWSD" and selects region 1, which falls in the
                    // region handler's cases 0 to 2 and clears the address. The list needs at
                    // least two items.
                    case 3://国微
                        Glob.UpdateCombobox(new ComboBox[] { comboBox_s1Local, }, new string[] { "Contry_GWSD", });
                        comboBox_s1Local.SelectedIndex = 1;
                        break;
                    // Reached for type indexes 1, 2 and 4 upward, and for -1 when no type is
                    // selected.
                    default:
                        // Other network types get a list with no default region. The region text
                        // is cleared so no stale name from the previous list remains.
                        Glob.UpdateCombobox(new ComboBox[] { comboBox_s1Local }, new string[] { "Contry_BLD_SL" });
                        comboBox_s1Local.Text = "";
                        break;
                }
            }
            
            // Runs after the region list is updated, so the stored country matches the new list.
            StoreViewValue();
        }

        /// <summary>
        /// The check box is read directly by button_WriteAccount_Click, so the stored copy does not
        /// decide whether the account is stepped.
        /// </summary>
        void checkBox__sAccountAdd_CheckedChanged(object sender, EventArgs e)
        {
            StoreViewValue();
        }

        /// <summary>
        /// The mobile data fields are editable only while the custom mobile data setting is
        /// checked.
        /// </summary>
        void checkBox_s1Enable_CheckedChanged(object sender, EventArgs e)
        {
            // The Shown handler disables these boxes first, so their state matches the box even
            // when loading leaves it unchanged and this handler never runs.
            if (checkBox_s1Enable.Checked)
            {
                textBox_s1ApnPsw.Enabled = textBox_s1UrlSet.Enabled = textBox_s1ApnUserName.Enabled = textBox_s1Apn.Enabled = true;
            }
            else
            {
                textBox_s1ApnPsw.Enabled = textBox_s1UrlSet.Enabled = textBox_s1ApnUserName.Enabled = textBox_s1Apn.Enabled = false;
            }

            // Stores after toggling, so the flag written is the new state.
            StoreViewValue();
        }

        /// <summary>
        /// Stores the new tone flag as 1 or 0.
        /// </summary>
        void checkBox_TxTone_CheckedChanged(object sender, EventArgs e)
        {
            StoreViewValue();
        }

        /// <summary>
        /// Stores the new flag as 1 or 0.
        /// </summary>
        void checkBox_PhoneFuntion_CheckedChanged(object sender, EventArgs e)
        {
            StoreViewValue();
        }

        /// <summary>
        /// Stores the new flag as 1 or 0.
        /// </summary>
        void checkBox_LostHit_CheckedChanged(object sender, EventArgs e)
        {
            StoreViewValue();
        }

        private void button_ReadAccount_Click(object sender, EventArgs e)
        {
            // The values read are stored through the controls' change handlers rather than
            // assigned to the network directly.
            ReadNetworkData();//读取账号
        }

        /// <summary>
        /// Writes the form's current settings first, then steps the account, so the device gets the
        /// account as shown and the next write gets the stepped one. Only the run of digits at the
        /// end of the account is stepped. For example, "abc099" splits into prefix "abc" and digits
        /// "099"; 99 + 1 = 100 gives "abc100". Leading zeros are not kept, so "abc009" becomes
        /// "abc10".
        /// </summary>
        private void button_WriteAccount_Click(object sender, EventArgs e)
        {
            // Set once any trailing digit is found; it stays false for an account that ends in a
            // non-digit, such as "12a".
            bool bIsNum = false;

            // Collects the trailing digits in their original order as the loop scans backwards.
            string tempString = "";
            // Counts the trailing digits and later gives the prefix length.
            int index = 0;

            // WriteNetworkData returns nothing, so the account is stepped whether or not the write
            // succeeded.
            WriteNetworkData();//写入程控

            if (checkBox__sAccountAdd.Checked)
            {
                // The step only takes place when the step check box is checked; otherwise the
                // click only writes.
                string str = textBox_sAccount.Text;
                if (str == null)
                {
                    return;
                }

                // The loop stops before index 0, so the first character always stays in the
                // prefix. For example, an all-digit "12345" steps only "2345" and becomes "12346".
                // A one-character account is never stepped.
                for (int strIndex = str.Length - 1; strIndex > 0; strIndex--)
                {
                    // Only characters from index Length - 1 down to index 1 are examined.
                    char temp = str[strIndex];
                    // Character codes 48 to 57 are the ASCII digits '0' to '9'. The first
                    // non-digit, scanning from the end, ends the numeric run.
                    if (temp < 48 || temp > 57)
                    {//不是数字
                        break;
                    }
                    else
                    {
                        bIsNum = true;
                        index++;
                        // Subtracting 48 gives the digit's value, such as '7' (55) to 7. Its text
                        // is prepended, so scanning "a12" builds "2" and then "12".
                        tempString = (temp - 48).ToString() + tempString;
                    }
                }

                // With no trailing digits the account is left unchanged and nothing is stored.
                if (bIsNum)
                {
                    // The variable index counts the trailing digits, so the prefix is everything
                    // before them.
                    string strPrefix = str.Substring(0, str.Length - index);
                    // A run of more than 18 digits can exceed the range of long, and long.Parse
                    // then throws OverflowException.
                    long lastNumber = long.Parse(tempString);
                    lastNumber++;

                    // Setting the text raises TextChanged, which runs NW_TextChanged and stores
                    // the stepped account.
                    textBox_sAccount.Text = strPrefix + lastNumber.ToString();
                }
                else
                {
                    // Leaves the account untouched and skips the extra store.
                    return;
                }

                // Changing the text has already raised TextChanged, which stores the value. This
                // call stores it again in case that store was skipped by the guard.
                StoreViewValue();//存储数据

            }
        }

        /// <summary>
        /// Sets the main form's global flag as an int, 1 or 0, rather than a bool.
        /// </summary>
        private void checkBox_wfWriteAccount_CheckedChanged(object sender, EventArgs e)
        {
            // This flag is not part of SNetwork, so the loaders never set this box and
            // StoreViewValue never records it.
            MainFrm.bWriteNetwork = (checkBox_wfWriteAccount.Checked) ? 1 : 0;
        }

        /// <summary>
        /// Reads the network settings from the device into the controls. It checks the device ID
        /// and reads the passwords first, and stops with a timeout message if either fails.
        /// </summary>
        private void ReadNetworkData()
        {
            // The same ExecResult is passed to all three device calls; its Result is read only
            // after the password read and after the network read.
            ExecResult execResult = new ExecResult();
            // Only a device that reports "DMR860" is accepted. Any other reply, including a failed
            // read, is reported as a timeout.
            if (CPSService.Service.ReadCustomID(execResult) != "DMR860")
            { Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false); return; }
            // Runs only after the ID check passes, and its failure also ends the read with the
            // timeout message.
            CPS.ReadPwds(execResult, CPS_TYPE.WFM);
            if (!execResult.Result)
            { Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false); return; }

            // The network returned is used only when Result is true; on failure, nothing in the
            // controls changes.
            SNetwork network = CPSService.Service.Network_Read(execResult);
            if (execResult.Result)
            {
                // Setting the controls fires the change handlers, so the values read are also
                // stored into the current network.
                textBox_sAccount.Text = network.sAccount;
                checkBox__sAccountAdd.Checked = (network.sAccountAdd == 1) ? true : false;

                textBox_sPassWord.Text = network.sPassword;

                textBox_s1Apn.Text = network.sApnAccount;
                textBox_s1ApnUserName.Text = network.sApnUserName;
                textBox_s1ApnPsw.Text = network.sApnPassword;
                // Type, region, server: selecting either of the first two resets the next.
                Glob.Comb.SetSelectedItem(comboBox_NetWork, ComboxUtil.ComboFieldType.Value, network.sPlatForm.ToString());
                Glob.Comb.SetSelectedItem(comboBox_s1Local, ComboxUtil.ComboFieldType.Value, network.sCountry.ToString());
                // Set after the region so the address read from the device replaces the region's
                // template.
                textBox_s1UrlSet.Text = network.sUrlSet;
                checkBox_s1Enable.Checked = (network.sApnUrlEnable == 1) ? true : false;

                Glob.Comb.SetSelectedItem(comboBox_ExitTime, ComboxUtil.ComboFieldType.Value, network.sPttBackTime.ToString());
                Glob.Comb.SetSelectedItem(comboBox_TTSVolume, ComboxUtil.ComboFieldType.Value, network.sTtsVolume.ToString());
                Glob.Comb.SetSelectedItem(comboBox_ToneQuality, ComboxUtil.ComboFieldType.Value, network.sSoundQuality.ToString());
                Glob.Comb.SetSelectedItem(comboBox_TimeTurn, ComboxUtil.ComboFieldType.Value, network.sTimeAdjustment.ToString());
                Glob.Comb.SetSelectedItem(comboBox_Operation, ComboxUtil.ComboFieldType.Value, network.sOperator.ToString());
                Glob.Comb.SetSelectedItem(comboBox_NetSelect, ComboxUtil.ComboFieldType.Value, network.sNetworkSel.ToString());

                checkBox_TxTone.Checked = (network.sTxTone == 1) ? true : false;
                checkBox_LostHit.Checked = (network.sOfflineTone == 1) ? true : false;
                checkBox_PhoneFuntion.Checked = (network.sTelephoneFun == 1) ? true : false;

                textBox_Factory1.Text = network.sManufacturerId1;
                textBox_Factory2.Text = network.sManufacturerId2;


                // The success message is shown only after every control has been filled.
                Glob.Print(Glob.GetString("UI_ReadSucc"));
            }
            else
            {
                Glob.Print(Glob.GetString("UI_ReadFail"));
            }
        }

        /// <summary>
        /// Writes MainFrm.Curr_Network, not the controls, so it depends on StoreViewValue having
        /// kept the two in step.
        /// </summary>
        private void WriteNetworkData()
        {
            // The device checks are the same as in ReadNetworkData, and a failure ends the write
            // before anything is sent.
            ExecResult execResult = new ExecResult();
            if (CPSService.Service.ReadCustomID(execResult) != "DMR860")
            { Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false); return; }
            CPS.ReadPwds(execResult, CPS_TYPE.WFM);
            if (!execResult.Result)
            { Glob.Print(Glob.GetString("WM_CommunicateTimeout"), false); return; }

            // Edits that the guard kept out of storage are not part of this write.
            SNetwork network = MainFrm.Curr_Network;

            // The write returns its own result, separate from the one used for the device checks.
            ExecResult execResultWrite = CPSService.Service.Network_Write(network);
            // The reset is sent whether or not the write succeeded. Success is judged on the write
            // result alone.
            CPSService.Service.Network_WriteSystemReset();
            // The message reflects only the write, not the reset that was sent after it.
            if (execResultWrite.Result)
            {
                Glob.Print(Glob.GetString("WM_WriteSucc"));
            }
            else
            {
                Glob.Print(Glob.GetString("WM_WriteFail"));
            }
        }

        /// <summary>
        /// Maps the region index to a server address template, where %d stands for a server number.
        /// Indexes 0 to 2 clear the address. Indexes outside 0 to 23, including -1 for no
        /// selection, leave the text unchanged.
        /// </summary>
        private void comboBox_s1Local_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Addresses are chosen by index alone, so the same index gives the same address
            // whichever region list is loaded. Setting the text raises TextChanged, which stores
            // the address once the Shown handler has attached it.
            switch (comboBox_s1Local.SelectedIndex)
            {
                // Cases 0 to 2 give the same empty address.
                case 0://中国
                    textBox_s1UrlSet.Text = "";
                    break;
                case 1:
                    textBox_s1UrlSet.Text = "";
                    break;
                case 2:
                    textBox_s1UrlSet.Text = "";
                    break;
                case 3://布朗s
                    // The placeholder is kept as text; nothing in this form replaces it before the
                    // address is stored or written.
                    textBox_s1UrlSet.Text = "http://blc%d.smart-ptt.com:29999/";
                    break;
                case 4://捷克s
                    textBox_s1UrlSet.Text = "http://cs%d.realptt.com:29999/";
                    break;
                case 5://爱尔兰s
                    textBox_s1UrlSet.Text = "http://ir%d.realptt.com:29999/";
                    break;
                case 6://俄罗斯s
                    textBox_s1UrlSet.Text = "http://ru%d.realptt.com:29999/";
                    break;
                case 7://加拿大s
                    textBox_s1UrlSet.Text = "http://ca%d.realptt.com:29999/";
                    break;
                case 8://香港s
                    textBox_s1UrlSet.Text = "http://hk%d.realptt.com:29999/";
                    break;
                case 9://英国s
                    textBox_s1UrlSet.Text = "http://en%d.realptt.com:29999/";
                    break;
                case 10://美国s
                    textBox_s1UrlSet.Text = "http://us%d.realptt.com:29999/";
                    break;
                case 11://岸门
                    textBox_s1UrlSet.Text = "http://ge%d.realptt.com:29999/";
                    break;
                case 12://马来西亚s
                    textBox_s1UrlSet.Text = "http://ma%d.realptt.com:29999/";
                    break;
                case 13://印度s
                    textBox_s1UrlSet.Text = "http://in%d.realptt.com:29999/";
                    break;
                case 14://台湾s
                    textBox_s1UrlSet.Text = "http://tw%d.realptt.com:29999/";
                    break;
                case 15://菲律宾s
                    textBox_s1UrlSet.Text = "http://ph%d.realptt.com:29999/";
                    break;
                case 16://saudis
                    textBox_s1UrlSet.Text = "http://sa%d.realptt.com:29999/";
                    break;
                case 17://尼日利亚s
                    textBox_s1UrlSet.Text = "http://ni%d.realptt.com:29999/";
                    break;
                case 18://澳大利亚s
                    textBox_s1UrlSet.Text = "http://au%d.realptt.com:29999/";
                    break;
                case 19://新加坡
                    textBox_s1UrlSet.Text = "http://si%d.realptt.com:29999/";
                    break;
                case 20://比利时s
                    textBox_s1UrlSet.Text = "http://be%d.realptt.com:29999/";
                    break;
                case 21://乌克兰s
                    textBox_s1UrlSet.Text = "http://ka%d.realptt.com:29999/";
                    break;
                case 22://印尼s
                    textBox_s1UrlSet.Text = "http://id%d.realptt.com:29999/";
                    break;
                case 23://哥伦比亚s
                    textBox_s1UrlSet.Text = "http://co%d.realptt.com:29999/";
                    break;
            }
        }

        private void WfmNetWork_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unsubscribes from the view manager and the language manager, since their instances are
        /// shared and would otherwise keep this form alive and keep calling it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A new delegate for the same method and instance compares equal to the one added in
            // the constructor, so this removes it.
            JCommon.ViewMng.GetInstance().ViewElementChanged -= new EventHandler<ViewElementChangedEventArgs>(WfmNetWork_ViewElementChanged);
            // Removes the language subscription in the same way.
            Glob.m_LangMnt.ViewElementChanged -= new EventHandler<JCommon.ViewElementChangedEventArgs>(m_LangMnt_ViewElementChanged);
            // Passes the form's name, which InitializeComponent sets to "WfmNetWork".
            MainFrm.ReleaseObj(this.Name);

            // The event handlers are removed before this check, so they are dropped whether
            // disposing is true or false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the controls after this form's own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and loads each control's layout and text from the form's
        /// resources by name, inside SuspendLayout and ResumeLayout. Only the region combo, the two
        /// tone check boxes, the write flag check box, the two buttons and Load get handlers here;
        /// the rest are attached in WfmNetWork_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WfmNetWork));
            this.tabControl_NetWork = new TabControl();
            this.tabPage_Account = new TabPage();
            this.groupBox_sApnUrl = new GroupBox();
            this.groupBox_sSIM1 = new GroupBox();
            this.comboBox_s1Local = new ComboBox();
            this.checkBox_s1Enable = new CheckBox();
            this.textBox_s1UrlSet = new TextBox();
            this.label_s1UrlSet = new Label();
            this.textBox_s1ApnPsw = new TextBox();
            this.label_s1ApnPsw = new Label();
            this.textBox_s1ApnUserName = new TextBox();
            this.label_s1ApnUserName = new Label();
            this.textBox_s1Apn = new TextBox();
            this.label_s1Apn = new Label();
            this.groupBox_AccountPsw = new GroupBox();
            this.checkBox__sAccountAdd = new CheckBox();
            this.textBox_sPassWord = new TextBox();
            this.label_sPassWord = new Label();
            this.textBox_sAccount = new TextBox();
            this.label_sAccount = new Label();
            this.tabPage_Config = new TabPage();
            this.groupBox1 = new GroupBox();
            this.checkBox_LostHit = new CheckBox();
            this.comboBox_NetSelect = new ComboBox();
            this.label_NetSelect = new Label();
            this.comboBox_Operation = new ComboBox();
            this.label_Operation = new Label();
            this.comboBox_TimeTurn = new ComboBox();
            this.label_TimeTurn = new Label();
            this.textBox_Factory2 = new TextBox();
            this.label_Factory2 = new Label();
            this.textBox_Factory1 = new TextBox();
            this.label_Factory1 = new Label();
            this.checkBox_PhoneFuntion = new CheckBox();
            this.checkBox_TxTone = new CheckBox();
            this.comboBox_ToneQuality = new ComboBox();
            this.label_ToneQuality = new Label();
            this.comboBox_TTSVolume = new ComboBox();
            this.label_TTSVolume = new Label();
            this.comboBox_NetWork = new ComboBox();
            this.label_NetWork = new Label();
            this.comboBox_ExitTime = new ComboBox();
            this.label_ExitTime = new Label();
            this.groupBox_NetWork = new GroupBox();
            this.checkBox_wfWriteAccount = new CheckBox();
            this.button_WriteAccount = new Button();
            this.button_ReadAccount = new Button();
            this.checkBox_s1Exit = new CheckBox();
            this.tabControl_NetWork.SuspendLayout();
            this.tabPage_Account.SuspendLayout();
            this.groupBox_sApnUrl.SuspendLayout();
            this.groupBox_sSIM1.SuspendLayout();
            this.groupBox_AccountPsw.SuspendLayout();
            this.tabPage_Config.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox_NetWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_NetWork
            // 
            this.tabControl_NetWork.Controls.Add(this.tabPage_Account);
            this.tabControl_NetWork.Controls.Add(this.tabPage_Config);
            resources.ApplyResources(this.tabControl_NetWork, "tabControl_NetWork");
            this.tabControl_NetWork.Name = "tabControl_NetWork";
            this.tabControl_NetWork.SelectedIndex = 0;
            // 
            // tabPage_Account
            // 
            this.tabPage_Account.Controls.Add(this.groupBox_sApnUrl);
            this.tabPage_Account.Controls.Add(this.groupBox_AccountPsw);
            resources.ApplyResources(this.tabPage_Account, "tabPage_Account");
            this.tabPage_Account.Name = "tabPage_Account";
            this.tabPage_Account.UseVisualStyleBackColor = true;
            // 
            // groupBox_sApnUrl
            // 
            this.groupBox_sApnUrl.Controls.Add(this.groupBox_sSIM1);
            resources.ApplyResources(this.groupBox_sApnUrl, "groupBox_sApnUrl");
            this.groupBox_sApnUrl.Name = "groupBox_sApnUrl";
            this.groupBox_sApnUrl.TabStop = false;
            // 
            // groupBox_sSIM1
            // 
            this.groupBox_sSIM1.Controls.Add(this.comboBox_s1Local);
            this.groupBox_sSIM1.Controls.Add(this.checkBox_s1Enable);
            this.groupBox_sSIM1.Controls.Add(this.textBox_s1UrlSet);
            this.groupBox_sSIM1.Controls.Add(this.label_s1UrlSet);
            this.groupBox_sSIM1.Controls.Add(this.textBox_s1ApnPsw);
            this.groupBox_sSIM1.Controls.Add(this.label_s1ApnPsw);
            this.groupBox_sSIM1.Controls.Add(this.textBox_s1ApnUserName);
            this.groupBox_sSIM1.Controls.Add(this.label_s1ApnUserName);
            this.groupBox_sSIM1.Controls.Add(this.textBox_s1Apn);
            this.groupBox_sSIM1.Controls.Add(this.label_s1Apn);
            resources.ApplyResources(this.groupBox_sSIM1, "groupBox_sSIM1");
            this.groupBox_sSIM1.Name = "groupBox_sSIM1";
            this.groupBox_sSIM1.TabStop = false;
            // 
            // comboBox_s1Local
            // 
            this.comboBox_s1Local.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_s1Local, "comboBox_s1Local");
            this.comboBox_s1Local.Name = "comboBox_s1Local";
            this.comboBox_s1Local.SelectedIndexChanged += new EventHandler(this.comboBox_s1Local_SelectedIndexChanged);
            // 
            // checkBox_s1Enable
            // 
            resources.ApplyResources(this.checkBox_s1Enable, "checkBox_s1Enable");
            this.checkBox_s1Enable.Name = "checkBox_s1Enable";
            this.checkBox_s1Enable.UseVisualStyleBackColor = true;
            // 
            // textBox_s1UrlSet
            // 
            resources.ApplyResources(this.textBox_s1UrlSet, "textBox_s1UrlSet");
            this.textBox_s1UrlSet.Name = "textBox_s1UrlSet";
            // 
            // label_s1UrlSet
            // 
            resources.ApplyResources(this.label_s1UrlSet, "label_s1UrlSet");
            this.label_s1UrlSet.Name = "label_s1UrlSet";
            // 
            // textBox_s1ApnPsw
            // 
            resources.ApplyResources(this.textBox_s1ApnPsw, "textBox_s1ApnPsw");
            this.textBox_s1ApnPsw.Name = "textBox_s1ApnPsw";
            // 
            // label_s1ApnPsw
            // 
            resources.ApplyResources(this.label_s1ApnPsw, "label_s1ApnPsw");
            this.label_s1ApnPsw.Name = "label_s1ApnPsw";
            // 
            // textBox_s1ApnUserName
            // 
            resources.ApplyResources(this.textBox_s1ApnUserName, "textBox_s1ApnUserName");
            this.textBox_s1ApnUserName.Name = "textBox_s1ApnUserName";
            // 
            // label_s1ApnUserName
            // 
            resources.ApplyResources(this.label_s1ApnUserName, "label_s1ApnUserName");
            this.label_s1ApnUserName.Name = "label_s1ApnUserName";
            // 
            // textBox_s1Apn
            // 
            resources.ApplyResources(this.textBox_s1Apn, "textBox_s1Apn");
            this.textBox_s1Apn.Name = "textBox_s1Apn";
            // 
            // label_s1Apn
            // 
            resources.ApplyResources(this.label_s1Apn, "label_s1Apn");
            this.label_s1Apn.Name = "label_s1Apn";
            // 
            // groupBox_AccountPsw
            // 
            this.groupBox_AccountPsw.Controls.Add(this.checkBox__sAccountAdd);
            this.groupBox_AccountPsw.Controls.Add(this.textBox_sPassWord);
            this.groupBox_AccountPsw.Controls.Add(this.label_sPassWord);
            this.groupBox_AccountPsw.Controls.Add(this.textBox_sAccount);
            this.groupBox_AccountPsw.Controls.Add(this.label_sAccount);
            resources.ApplyResources(this.groupBox_AccountPsw, "groupBox_AccountPsw");
            this.groupBox_AccountPsw.Name = "groupBox_AccountPsw";
            this.groupBox_AccountPsw.TabStop = false;
            // 
            // checkBox__sAccountAdd
            // 
            resources.ApplyResources(this.checkBox__sAccountAdd, "checkBox__sAccountAdd");
            this.checkBox__sAccountAdd.Name = "checkBox__sAccountAdd";
            this.checkBox__sAccountAdd.UseVisualStyleBackColor = true;
            // 
            // textBox_sPassWord
            // 
            resources.ApplyResources(this.textBox_sPassWord, "textBox_sPassWord");
            this.textBox_sPassWord.Name = "textBox_sPassWord";
            // 
            // label_sPassWord
            // 
            resources.ApplyResources(this.label_sPassWord, "label_sPassWord");
            this.label_sPassWord.Name = "label_sPassWord";
            // 
            // textBox_sAccount
            // 
            resources.ApplyResources(this.textBox_sAccount, "textBox_sAccount");
            this.textBox_sAccount.Name = "textBox_sAccount";
            // 
            // label_sAccount
            // 
            resources.ApplyResources(this.label_sAccount, "label_sAccount");
            this.label_sAccount.Name = "label_sAccount";
            // 
            // tabPage_Config
            // 
            this.tabPage_Config.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage_Config, "tabPage_Config");
            this.tabPage_Config.Name = "tabPage_Config";
            this.tabPage_Config.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_LostHit);
            this.groupBox1.Controls.Add(this.comboBox_NetSelect);
            this.groupBox1.Controls.Add(this.label_NetSelect);
            this.groupBox1.Controls.Add(this.comboBox_Operation);
            this.groupBox1.Controls.Add(this.label_Operation);
            this.groupBox1.Controls.Add(this.comboBox_TimeTurn);
            this.groupBox1.Controls.Add(this.label_TimeTurn);
            this.groupBox1.Controls.Add(this.textBox_Factory2);
            this.groupBox1.Controls.Add(this.label_Factory2);
            this.groupBox1.Controls.Add(this.textBox_Factory1);
            this.groupBox1.Controls.Add(this.label_Factory1);
            this.groupBox1.Controls.Add(this.checkBox_PhoneFuntion);
            this.groupBox1.Controls.Add(this.checkBox_TxTone);
            this.groupBox1.Controls.Add(this.comboBox_ToneQuality);
            this.groupBox1.Controls.Add(this.label_ToneQuality);
            this.groupBox1.Controls.Add(this.comboBox_TTSVolume);
            this.groupBox1.Controls.Add(this.label_TTSVolume);
            this.groupBox1.Controls.Add(this.comboBox_NetWork);
            this.groupBox1.Controls.Add(this.label_NetWork);
            this.groupBox1.Controls.Add(this.comboBox_ExitTime);
            this.groupBox1.Controls.Add(this.label_ExitTime);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBox_LostHit
            // 
            resources.ApplyResources(this.checkBox_LostHit, "checkBox_LostHit");
            this.checkBox_LostHit.Name = "checkBox_LostHit";
            this.checkBox_LostHit.UseVisualStyleBackColor = true;
            this.checkBox_LostHit.CheckedChanged += new EventHandler(this.checkBox_LostHit_CheckedChanged);
            // 
            // comboBox_NetSelect
            // 
            this.comboBox_NetSelect.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_NetSelect, "comboBox_NetSelect");
            this.comboBox_NetSelect.Name = "comboBox_NetSelect";
            // 
            // label_NetSelect
            // 
            resources.ApplyResources(this.label_NetSelect, "label_NetSelect");
            this.label_NetSelect.Name = "label_NetSelect";
            // 
            // comboBox_Operation
            // 
            this.comboBox_Operation.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Operation, "comboBox_Operation");
            this.comboBox_Operation.Name = "comboBox_Operation";
            // 
            // label_Operation
            // 
            resources.ApplyResources(this.label_Operation, "label_Operation");
            this.label_Operation.Name = "label_Operation";
            // 
            // comboBox_TimeTurn
            // 
            this.comboBox_TimeTurn.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_TimeTurn, "comboBox_TimeTurn");
            this.comboBox_TimeTurn.Name = "comboBox_TimeTurn";
            // 
            // label_TimeTurn
            // 
            resources.ApplyResources(this.label_TimeTurn, "label_TimeTurn");
            this.label_TimeTurn.Name = "label_TimeTurn";
            // 
            // textBox_Factory2
            // 
            resources.ApplyResources(this.textBox_Factory2, "textBox_Factory2");
            this.textBox_Factory2.Name = "textBox_Factory2";
            // 
            // label_Factory2
            // 
            resources.ApplyResources(this.label_Factory2, "label_Factory2");
            this.label_Factory2.Name = "label_Factory2";
            // 
            // textBox_Factory1
            // 
            resources.ApplyResources(this.textBox_Factory1, "textBox_Factory1");
            this.textBox_Factory1.Name = "textBox_Factory1";
            // 
            // label_Factory1
            // 
            resources.ApplyResources(this.label_Factory1, "label_Factory1");
            this.label_Factory1.Name = "label_Factory1";
            // 
            // checkBox_PhoneFuntion
            // 
            resources.ApplyResources(this.checkBox_PhoneFuntion, "checkBox_PhoneFuntion");
            this.checkBox_PhoneFuntion.Name = "checkBox_PhoneFuntion";
            this.checkBox_PhoneFuntion.UseVisualStyleBackColor = true;
            // 
            // checkBox_TxTone
            // 
            resources.ApplyResources(this.checkBox_TxTone, "checkBox_TxTone");
            this.checkBox_TxTone.Name = "checkBox_TxTone";
            this.checkBox_TxTone.UseVisualStyleBackColor = true;
            this.checkBox_TxTone.CheckedChanged += new EventHandler(this.checkBox_TxTone_CheckedChanged);
            // 
            // comboBox_ToneQuality
            // 
            this.comboBox_ToneQuality.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ToneQuality, "comboBox_ToneQuality");
            this.comboBox_ToneQuality.Name = "comboBox_ToneQuality";
            // 
            // label_ToneQuality
            // 
            resources.ApplyResources(this.label_ToneQuality, "label_ToneQuality");
            this.label_ToneQuality.Name = "label_ToneQuality";
            // 
            // comboBox_TTSVolume
            // 
            this.comboBox_TTSVolume.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_TTSVolume, "comboBox_TTSVolume");
            this.comboBox_TTSVolume.Name = "comboBox_TTSVolume";
            // 
            // label_TTSVolume
            // 
            resources.ApplyResources(this.label_TTSVolume, "label_TTSVolume");
            this.label_TTSVolume.Name = "label_TTSVolume";
            // 
            // comboBox_NetWork
            // 
            this.comboBox_NetWork.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_NetWork, "comboBox_NetWork");
            this.comboBox_NetWork.Name = "comboBox_NetWork";
            // 
            // label_NetWork
            // 
            resources.ApplyResources(this.label_NetWork, "label_NetWork");
            this.label_NetWork.Name = "label_NetWork";
            // 
            // comboBox_ExitTime
            // 
            this.comboBox_ExitTime.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ExitTime, "comboBox_ExitTime");
            this.comboBox_ExitTime.Name = "comboBox_ExitTime";
            // 
            // label_ExitTime
            // 
            resources.ApplyResources(this.label_ExitTime, "label_ExitTime");
            this.label_ExitTime.Name = "label_ExitTime";
            // 
            // groupBox_NetWork
            // 
            this.groupBox_NetWork.Controls.Add(this.checkBox_wfWriteAccount);
            this.groupBox_NetWork.Controls.Add(this.button_WriteAccount);
            this.groupBox_NetWork.Controls.Add(this.button_ReadAccount);
            this.groupBox_NetWork.Controls.Add(this.checkBox_s1Exit);
            this.groupBox_NetWork.Controls.Add(this.tabControl_NetWork);
            resources.ApplyResources(this.groupBox_NetWork, "groupBox_NetWork");
            this.groupBox_NetWork.Name = "groupBox_NetWork";
            this.groupBox_NetWork.TabStop = false;
            // 
            // checkBox_wfWriteAccount
            // 
            resources.ApplyResources(this.checkBox_wfWriteAccount, "checkBox_wfWriteAccount");
            this.checkBox_wfWriteAccount.Name = "checkBox_wfWriteAccount";
            this.checkBox_wfWriteAccount.UseVisualStyleBackColor = true;
            this.checkBox_wfWriteAccount.CheckedChanged += new EventHandler(this.checkBox_wfWriteAccount_CheckedChanged);
            // 
            // button_WriteAccount
            // 
            resources.ApplyResources(this.button_WriteAccount, "button_WriteAccount");
            this.button_WriteAccount.Name = "button_WriteAccount";
            this.button_WriteAccount.UseVisualStyleBackColor = true;
            this.button_WriteAccount.Click += new EventHandler(this.button_WriteAccount_Click);
            // 
            // button_ReadAccount
            // 
            resources.ApplyResources(this.button_ReadAccount, "button_ReadAccount");
            this.button_ReadAccount.Name = "button_ReadAccount";
            this.button_ReadAccount.UseVisualStyleBackColor = true;
            this.button_ReadAccount.Click += new EventHandler(this.button_ReadAccount_Click);
            // 
            // checkBox_s1Exit
            // 
            resources.ApplyResources(this.checkBox_s1Exit, "checkBox_s1Exit");
            this.checkBox_s1Exit.Name = "checkBox_s1Exit";
            this.checkBox_s1Exit.UseVisualStyleBackColor = true;
            // 
            // WfmNetWork
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_NetWork);
            this.Name = "WfmNetWork";
            this.Load += new EventHandler(this.WfmNetWork_Load);
            this.tabControl_NetWork.ResumeLayout(false);
            this.tabPage_Account.ResumeLayout(false);
            this.groupBox_sApnUrl.ResumeLayout(false);
            this.groupBox_sSIM1.ResumeLayout(false);
            this.groupBox_sSIM1.PerformLayout();
            this.groupBox_AccountPsw.ResumeLayout(false);
            this.groupBox_AccountPsw.PerformLayout();
            this.tabPage_Config.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_NetWork.ResumeLayout(false);
            this.groupBox_NetWork.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
