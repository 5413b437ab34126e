/*
 * A Windows Forms tool that drives a device over a serial port through the CPS core: it reads a
 * chip's boot ID, writes a .bin firmware image to flash, and sends an activation code looked up in
 * a key file. The firmware path and baud rate persist in an INI file beside the executable through
 * IniHelper, while the COM port choice goes through WebManagement's SaveCOM and GetCOM. The write
 * and activate flows both call ReadID first, and ReadID also appends each ID it has not recorded
 * before to a text file. Per-operation success and failure counters live in fields and are copied
 * into labels after each attempt. CPS progress events feed the progress bar, with updates run on
 * the UI thread.
 */
namespace BmpDataReadTest {
    public class UpgradeSimplefrm : System.Windows.Forms.Form {
        /// <summary>
        /// INI section and key under which the chosen firmware path is stored and later restored by
        /// the Shown handler.
        /// </summary>
        private const string sectionFile = "Path";
        private const string keyFilepath = "FilePath";
        /// <summary>
        /// WndProc compares incoming messages against this pair to drop window-move commands while
        /// a write is running.
        /// </summary>
        public const int WM_SYSCOMMAND = 274;
        public const int SC_MOVE = 61458;
        private ZENTANIX.Pol.WebManagement mnt;
        /// <summary>
        /// Latest progress percentage, written by the CPS progress handler and read by
        /// UpdatePgStatus.
        /// </summary>
        private float m_UpdateStep;
        private static string keyContent;
        private int readIDSucc;
        private int readIDFail;
        private int writeSucc;
        private int writeFail;
        private int activateSucc;
        private int activateFail;
        /// <summary>
        /// Firmware image bytes; null until a file is loaded by LoadFile or the Shown handler, and
        /// replaced whole on each load.
        /// </summary>
        private byte[] buffer;
        /// <summary>
        /// Maps an uppercased chip ID to its activation code; entries build up across every key
        /// file loaded, and for a repeated ID the first value read is kept.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> keysDict;
        /// <summary>
        /// True only between the two SetOperateButtonStatus calls of a write; WndProc reads it to
        /// block moving the window.
        /// </summary>
        private bool isUpdating;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnBrowseAppFile;
        private System.Windows.Forms.TextBox txtAppFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnBrowseKeyFile;
        private System.Windows.Forms.TextBox txtkeyFile;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSearchPort;
        private System.Windows.Forms.ProgressBar pgBar;
        private System.Windows.Forms.Label lblprogress;
        private System.Windows.Forms.OpenFileDialog opendlg;
        private System.Windows.Forms.Button btnReadID;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnOpenIDFile;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblIDSucc;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblIDFail;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblActivateFail;
        private System.Windows.Forms.Label lblActivateSucc;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblWriteFail;
        private System.Windows.Forms.Label lblWriteSucc;
        private System.Windows.Forms.Label label15;
        public UpgradeSimplefrm() {
            mnt = new ZENTANIX.Pol.WebManagement();
            m_UpdateStep = 0f;
            readIDSucc = 0;
            readIDFail = 0;
            writeSucc = 0;
            writeFail = 0;
            activateSucc = 0;
            activateFail = 0;
            keysDict = new System.Collections.Generic.Dictionary<string, string>();
            isUpdating = false;
            components = null;
            InitializeComponent();
            // The handler is attached to a static CPS event, so progress from any CPS operation
            // reaches this form.
            ZENTANIX.Pol.CpsCore.CPS.CPSProgressChanged += new System.EventHandler<ZENTANIX.Pol.CPSProgressEventArgs>(CPS_CPSProgressChanged);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            cmbComm.SelectedIndexChanged += new System.EventHandler(cmbComm_SelectedIndexChanged);
            // Turns the relative INI name into a path in the startup folder, adding a backslash
            // only when one is missing, e.g. "C:\Tool" becomes "C:\Tool\config.ini".
            fileName = string.Concat(System.Windows.Forms.Application.StartupPath, System.Windows.Forms.Application.StartupPath.EndsWith("\\") ? "" : "\\", fileName);
            idSavedFile = string.Concat(System.Windows.Forms.Application.StartupPath, System.Windows.Forms.Application.StartupPath.EndsWith("\\") ? "" : "\\", idSavedFile);
            // Creates an empty file if none exists; a failure is logged and shown, but
            // construction carries on.
            if (!System.IO.File.Exists(fileName)) {
                try {
                    using (System.IO.File.Create(fileName)) {
                    }
                } catch (System.UnauthorizedAccessException accessEx) {
                    Log.Warn("User do not get administrator right to create file.", accessEx);
                    PrintMsg("You don't get the authorization to create file. ", true);
                } catch (System.Exception ex) {
                    Log.Warn(ex);
                    PrintMsg(ex.Message, true);
                }
            }
            if (!System.IO.File.Exists(idSavedFile)) {
                try {
                    using (System.IO.File.Create(idSavedFile)) {
                    }
                } catch (System.UnauthorizedAccessException accessEx) {
                    Log.Warn("User do not get administrator right to create file.", accessEx);
                    PrintMsg("You don't get the authorization to create file. ", false);
                } catch (System.Exception ex) {
                    Log.Warn(ex);
                    PrintMsg(ex.Message, false);
                }
            }
            // Must follow the path resolution above so that every later IniHelper read and write
            // uses the absolute file.
            IniHelper.FilePath = fileName;
            // Saved settings and ports are loaded in the Shown handler, once the form is visible.
            Shown += new System.EventHandler(UpgradeSimplefrm_Shown);
        }
        private void cmbComm_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Persists the new selection; this also fires when CheckPorts or the Shown handler set
            // SelectedIndex in code.
            mnt.SaveCOM(cmbComm.Text);
        }
        private void CPS_CPSProgressChanged(object sender, ZENTANIX.Pol.CPSProgressEventArgs e) {
            m_UpdateStep = e.Progress;
            UpdatePgStatus();
        }
        private void UpdatePgStatus() {
            // When called off the UI thread, the method re-invokes itself through Invoke, so the
            // else branch always runs on the UI thread.
            if (this.InvokeRequired) {
                this.Invoke(new System.Windows.Forms.MethodInvoker(UpdatePgStatus));
            } else {
                // The label rounds while the bar truncates: a progress of 42.6 shows "43%" but
                // sets the bar to 42. The bar keeps its default range of 0 to 100.
                lblprogress.Text = m_UpdateStep.ToString("f0") + "%";
                pgBar.Value = (int)m_UpdateStep;
                pgBar.Refresh();
                lblprogress.Refresh();
                // Lets pending messages run so the label and bar repaint while a long write runs
                // synchronously from a click handler.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        /// <summary>
        /// Lets the user pick a .bin file; the path is saved to the INI only if the file exists.
        /// </summary>
        private void btnBrowseAppFile_Click(object sender, System.EventArgs e) {
            opendlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            opendlg.Filter = "bin file|*.bin";
            if (opendlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                txtAppFile.Text = opendlg.FileName;
                Log.Debug("open app file:" + txtAppFile.Text);
                if (System.IO.File.Exists(txtAppFile.Text)) {
                    IniHelper.WriteIniKey(sectionFile, keyFilepath, txtAppFile.Text);
                }
            }
        }
        /// <summary>
        /// Reads the whole firmware file into buffer with a single Read call, replacing any image
        /// loaded earlier.
        /// </summary>
        private void LoadFile() {
            using (System.IO.FileStream stream = System.IO.File.OpenRead(txtAppFile.Text)) {
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                Log.Debug("file size:" + buffer.Length);
            }
        }
        /// <summary>
        /// Order of steps: a COM port must be chosen, the image is loaded and checked, the port is
        /// opened, the ID is read, then the chip is switched to download mode, sent a YModem header
        /// and finally the flash data. Each failed device step adds one write failure.
        /// </summary>
        private void btnWrite_Click(object sender, System.EventArgs e) {
            if (cmbComm.SelectedIndex == -1 || string.IsNullOrEmpty(mnt.GetCOM())) {
                PrintMsg("Please select COM port.", false);
            } else {
                // If the path no longer exists, LoadFile is skipped and buffer keeps any earlier
                // image, so the check below can pass and the existence check after it stops the
                // write.
                if (System.IO.File.Exists(txtAppFile.Text)) LoadFile();
                if (buffer == null || buffer.Length == 0 || string.IsNullOrEmpty(txtAppFile.Text)) {
                    PrintMsg("Please select firmware file.", false);
                } else {
                    if (!System.IO.File.Exists(txtAppFile.Text)) {
                        PrintMsg("The firmware file you selected is not existed in disk.", false);
                        return;
                    }
                    if (!ZENTANIX.Pol.CpsCore.CPS.OpenPort()) {
                        System.Windows.Forms.MessageBox.Show("Open COM port failed.");
                    } else {
                        // Disabling the buttons also sets isUpdating, which makes WndProc refuse
                        // window moves until the finally block re-enables them.
                        SetOperateButtonStatus(false);
                        try {
                            // A failed ID read returns without counting a write failure; ReadID
                            // has already shown its own message.
                            if (!ReadID()) return;
                            System.Threading.Thread.Sleep(600);
                            ZENTANIX.Pol.ExecResult result = ZENTANIX.Pol.CpsCore.CPS.StepIntoChipMode(ZENTANIX.Pol.RW.ChipMode.Download);
                            if (result.Result) {
                                // The header carries the file path and the byte count of the
                                // buffer, and is sent before the flash data.
                                result = ZENTANIX.Pol.CpsCore.CPS.WriteYModemFileHeader(txtAppFile.Text, buffer.Length);
                                if (result.Result) {
                                    result = ZENTANIX.Pol.CpsCore.CPS.WriteFlash(buffer);
                                    if (result.Result) {
                                        writeSucc++;
                                        PrintMsg("Write flash successfully.", false);
                                    } else {
                                        writeFail++;
                                        PrintMsg("Write flash failed.", true);
                                    }
                                } else {
                                    writeFail++;
                                    PrintMsg(result.Message, true);
                                }
                            } else {
                                writeFail++;
                                PrintMsg(result.Message, true);
                            }
                        } catch (System.Exception ex) {
                            Log.Warn(ex);
                            writeFail++;
                            PrintMsg(ex.Message, true);
                        } finally {
                            // Runs on every exit, including the early returns, so the buttons are
                            // always restored and both write counters redrawn.
                            SetOperateButtonStatus(true);
                            lblWriteFail.Text = writeFail.ToString();
                            lblWriteSucc.Text = writeSucc.ToString();
                        }
                    }
                }
            }
        }
        private void btnSearchPort_Click(object sender, System.EventArgs e) {
            CheckPorts();
        }
        /// <summary>
        /// Rebuilds the port list, selects the saved port if present and otherwise the first one,
        /// then saves the choice. With no ports found nothing is selected or saved.
        /// </summary>
        private void CheckPorts() {
            cmbComm.Items.Clear();
            string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            foreach (string portName in portNames) {
                cmbComm.Items.Add(portName);
            }
            // A separate WebManagement instance is used here for reading and saving the port.
            ZENTANIX.Pol.WebManagement management = new ZENTANIX.Pol.WebManagement();
            for (int index = 0; index < cmbComm.Items.Count; index++) {
                if (cmbComm.Items[index].ToString() == management.GetCOM()) {
                    cmbComm.SelectedIndex = index;
                    break;
                }
            }
            if (cmbComm.SelectedIndex == -1) {
                if (cmbComm.Items.Count > 0) {
                    cmbComm.SelectedIndex = 0;
                    management.SaveCOM(cmbComm.Text);
                }
            } else {
                management.SaveCOM(cmbComm.Text);
            }
        }
        private void btnReadID_Click(object sender, System.EventArgs e) {
            ReadID();
        }
        /// <summary>
        /// Returns true only when an ID was read and recorded. Exceptions are not caught here, so
        /// they reach the caller after the finally block has redrawn the ID counters.
        /// </summary>
        private bool ReadID() {
            string id = null;
            try {
                if (!ZENTANIX.Pol.CpsCore.CPS.OpenPort()) {
                    PrintMsg("Open COM port failed.", true);
                    return false;
                }
                ZENTANIX.Pol.ExecResult result = ZENTANIX.Pol.CpsCore.CPS.ReadBootID(ref id);
                if (!result.Result) {
                    readIDFail++;
                    PrintMsg(result.Message, true);
                    return false;
                }
                // Normalises the ID: "1a2b0x" becomes "1A2B0X" and then "1A2B" once the trailing
                // "0X" is cut off.
                id = id.ToUpper();
                if (id.EndsWith("0X")) id = id.Substring(0, id.Length - 2);
                txtID.Text = id;
                readIDSucc++;
                if (!System.IO.File.Exists(idSavedFile)) {
                    using (System.IO.File.Create(idSavedFile)) {
                    }
                }
                // Reads the whole file as text in the system default encoding to decide whether
                // this ID is already recorded.
                using (System.IO.FileStream stream = new System.IO.FileStream(idSavedFile, System.IO.FileMode.OpenOrCreate)) {
                    byte[] existing = new byte[stream.Length];
                    stream.Read(existing, 0, existing.Length);
                    string content = System.Text.Encoding.Default.GetString(existing);
                    // Line breaks are removed so each record stays on one line and the lookup
                    // matches.
                    id = id.Replace(System.Environment.NewLine, "").Replace("\n", "").Replace("\r", "");
                    // This is a substring test, so an ID that appears inside a longer recorded one
                    // is treated as present and not appended.
                    if (!content.Contains(id)) {
                        // Moves to the end after the read so the new record "ID," plus a newline
                        // is appended rather than overwriting.
                        stream.Seek(stream.Length, System.IO.SeekOrigin.Begin);
                        byte[] line = System.Text.Encoding.Default.GetBytes(string.Concat(id, ",", System.Environment.NewLine));
                        stream.Write(line, 0, line.Length);
                        stream.Flush();
                    }
                }
            } finally {
                lblIDSucc.Text = readIDSucc.ToString();
                lblIDFail.Text = readIDFail.ToString();
            }
            return true;
        }
        /// <summary>
        /// Enables or disables the write, read and activate buttons together and keeps isUpdating
        /// as the opposite of that state.
        /// </summary>
        private void SetOperateButtonStatus(bool isAvaliable) {
            btnWrite.Enabled = btnReadID.Enabled = btnActivate.Enabled = isAvaliable;
            isUpdating = !isAvaliable;
        }
        /// <summary>
        /// Shows a modal box with an error icon when isErrorMsg is true and an information icon
        /// otherwise.
        /// </summary>
        public static void PrintMsg(string msg, bool isErrorMsg) {
            System.Windows.Forms.MessageBox.Show(msg, "Info", System.Windows.Forms.MessageBoxButtons.OK, isErrorMsg ? System.Windows.Forms.MessageBoxIcon.Error : System.Windows.Forms.MessageBoxIcon.Information);
        }
        /// <summary>
        /// Opens the ID file with the shell's associated program; a failure is only logged.
        /// </summary>
        private void tsbtnOpenIDFile_Click(object sender, System.EventArgs e) {
            if (System.IO.File.Exists(idSavedFile)) {
                try {
                    System.Diagnostics.Process.Start(idSavedFile);
                } catch (System.Exception ex) {
                    Log.Warn(ex);
                }
            }
        }
        /// <summary>
        /// Loads ID=code pairs from a text file into keysDict, e.g. "1a2b=abcd" stores key "1A2B"
        /// with value "ABCD", because the whole line is uppercased. Only lines with exactly one '='
        /// are used, and reading stops at the first empty line.
        /// </summary>
        private void btnBrowseKeyFileClick(object sender, System.EventArgs e) {
            opendlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            opendlg.Filter = "txt file|*.txt";
            if (opendlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                txtkeyFile.Text = opendlg.FileName;
                Log.Debug("open key file:" + txtkeyFile.Text);
                if (System.IO.File.Exists(txtkeyFile.Text)) {
                    using (System.IO.FileStream stream = System.IO.File.OpenRead(txtkeyFile.Text)) {
                        System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                        string line;
                        while (!string.IsNullOrEmpty(line = reader.ReadLine())) {
                            line = line.ToUpper().Replace("\r", "").Replace("\n", "").Trim();
                            string[] parts = line.Split(new char[]{'='});
                            if (parts.Length == 2) {
                                if (!keysDict.ContainsKey(parts[0])) {
                                    keysDict[parts[0].ToUpper()] = parts[1];
                                }
                            }
                        }
                    }
                } else {
                    PrintMsg("the key file is not existed.", true);
                }
            }
        }
        /// <summary>
        /// Reads the ID fresh from the device, looks up its code in keysDict, converts the ID to a
        /// number and sends both to CPS.Activate. A missing key or a failed ID read returns without
        /// counting an activation failure.
        /// </summary>
        private void btnActivate_Click(object sender, System.EventArgs e) {
            try {
                if (!ReadID()) return;
                // Normalised the same way as the keysDict keys so that the lookup can match.
                txtID.Text = txtID.Text.Trim().ToUpper().Replace("\r", "").Replace("\n", "");
                if (!keysDict.ContainsKey(txtID.Text)) {
                    PrintMsg("No activation code found for ID '" + txtID.Text + "', please assure select correct key file.", true);
                    return;
                }
                // The ID is parsed as hexadecimal. A non-hex ID throws, and the catch below counts
                // and shows it.
                uint chipId = System.Convert.ToUInt32(txtID.Text, 16);
                if (!ZENTANIX.Pol.CpsCore.CPS.OpenPort()) {
                    activateFail++;
                    PrintMsg("Open COM port failed.", true);
                    return;
                }
                // For example, ID "1A2B" is sent as 6699 along with the code stored under "1A2B".
                string activationCode = keysDict[txtID.Text];
                ZENTANIX.Pol.ExecResult result = ZENTANIX.Pol.CpsCore.CPS.Activate(chipId, activationCode);
                if (result.Result) {
                    activateSucc++;
                    PrintMsg("Activate radio successfully.", false);
                } else {
                    activateFail++;
                    PrintMsg("Activate radio failed.", false);
                }
            } catch (System.Exception ex) {
                Log.Warn(ex);
                activateFail++;
                PrintMsg(ex.Message, true);
            } finally {
                lblActivateFail.Text = activateFail.ToString();
                lblActivateSucc.Text = activateSucc.ToString();
            }
        }
        /// <summary>
        /// Applies the chosen baud rate to CPS and saves it under "BauteRate", the key the Shown
        /// handler reads back. The list holds only numbers, and a failed parse would leave 0.
        /// </summary>
        private void cmbBaudrate_SelectedIndexChanged(object sender, System.EventArgs e) {
            int baudRate = 0;
            int.TryParse(cmbBaudrate.SelectedItem.ToString(), out baudRate);
            ZENTANIX.Pol.CpsCore.CPS.BautRate = baudRate;
            IniHelper.WriteIniKey(sectionFile, "BauteRate", baudRate.ToString());
        }
        /// <summary>
        /// Swallows window-move system commands while isUpdating is set, so the window cannot be
        /// dragged during a write; every other message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            if (m.Msg == WM_SYSCOMMAND) {
                if ((int)m.WParam == SC_MOVE) {
                    Log.Info("moving");
                    if (isUpdating) {
                        Log.Info("return...........");
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Disposes the designer component container, if any, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: creates the controls, places them in three group boxes and a tool
        /// strip, and wires the button click handlers. The COM combo box handler is attached in the
        /// constructor instead.
        /// </summary>
        private void InitializeComponent() {
            groupBox1 = new System.Windows.Forms.GroupBox();
            btnActivate = new System.Windows.Forms.Button();
            cmbBaudrate = new System.Windows.Forms.ComboBox();
            btnSearchPort = new System.Windows.Forms.Button();
            cmbComm = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            txtID = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            btnReadID = new System.Windows.Forms.Button();
            btnBrowseKeyFile = new System.Windows.Forms.Button();
            btnBrowseAppFile = new System.Windows.Forms.Button();
            txtkeyFile = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            txtAppFile = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            btnWrite = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            pgBar = new System.Windows.Forms.ProgressBar();
            lblprogress = new System.Windows.Forms.Label();
            opendlg = new System.Windows.Forms.OpenFileDialog();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tsbtnOpenIDFile = new System.Windows.Forms.ToolStripButton();
            label6 = new System.Windows.Forms.Label();
            lblIDSucc = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            lblIDFail = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            lblActivateSucc = new System.Windows.Forms.Label();
            lblActivateFail = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            lblWriteSucc = new System.Windows.Forms.Label();
            lblWriteFail = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            toolStrip1.SuspendLayout();
            this.SuspendLayout();
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(btnActivate);
            groupBox1.Controls.Add(lblActivateFail);
            groupBox1.Controls.Add(cmbBaudrate);
            groupBox1.Controls.Add(lblActivateSucc);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(btnSearchPort);
            groupBox1.Controls.Add(cmbComm);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Font = new System.Drawing.Font("Tahoma", 9f);
            groupBox1.Location = new System.Drawing.Point(374, 32);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(347, 253);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Configuration";
            btnActivate.Location = new System.Drawing.Point(28, 172);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new System.Drawing.Size(75, 23);
            btnActivate.TabIndex = 3;
            btnActivate.Text = "Activate";
            btnActivate.UseVisualStyleBackColor = true;
            btnActivate.Click += new System.EventHandler(btnActivate_Click);
            cmbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBaudrate.FormattingEnabled = true;
            cmbBaudrate.Items.AddRange(new object[]{"57600", "115200"});
            cmbBaudrate.Location = new System.Drawing.Point(28, 110);
            cmbBaudrate.Name = "cmbBaudrate";
            cmbBaudrate.Size = new System.Drawing.Size(173, 22);
            cmbBaudrate.TabIndex = 1;
            cmbBaudrate.SelectedIndexChanged += new System.EventHandler(cmbBaudrate_SelectedIndexChanged);
            btnSearchPort.Location = new System.Drawing.Point(208, 50);
            btnSearchPort.Name = "btnSearchPort";
            btnSearchPort.Size = new System.Drawing.Size(56, 25);
            btnSearchPort.TabIndex = 2;
            btnSearchPort.Text = "Search";
            btnSearchPort.UseVisualStyleBackColor = true;
            btnSearchPort.Click += new System.EventHandler(btnSearchPort_Click);
            cmbComm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbComm.FormattingEnabled = true;
            cmbComm.Location = new System.Drawing.Point(28, 51);
            cmbComm.Name = "cmbComm";
            cmbComm.Size = new System.Drawing.Size(173, 22);
            cmbComm.TabIndex = 1;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(28, 92);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(60, 14);
            label4.TabIndex = 0;
            label4.Text = "Baud rate";
            label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(-418, 61);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(43, 14);
            label2.TabIndex = 0;
            label2.Text = "波特率";
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(28, 33);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(59, 14);
            label1.TabIndex = 0;
            label1.Text = "COM port";
            txtID.Location = new System.Drawing.Point(32, 106);
            txtID.Name = "txtID";
            txtID.ReadOnly = true;
            txtID.Size = new System.Drawing.Size(173, 22);
            txtID.TabIndex = 3;
            groupBox2.Controls.Add(label9);
            groupBox2.Controls.Add(lblIDFail);
            groupBox2.Controls.Add(lblIDSucc);
            groupBox2.Controls.Add(label6);
            groupBox2.Controls.Add(btnReadID);
            groupBox2.Controls.Add(txtID);
            groupBox2.Controls.Add(btnBrowseKeyFile);
            groupBox2.Controls.Add(btnBrowseAppFile);
            groupBox2.Controls.Add(txtkeyFile);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(label5);
            groupBox2.Controls.Add(txtAppFile);
            groupBox2.Controls.Add(label3);
            groupBox2.Font = new System.Drawing.Font("Tahoma", 9f);
            groupBox2.Location = new System.Drawing.Point(13, 32);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(334, 253);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Firmware";
            btnReadID.Location = new System.Drawing.Point(240, 104);
            btnReadID.Name = "btnReadID";
            btnReadID.Size = new System.Drawing.Size(58, 25);
            btnReadID.TabIndex = 3;
            btnReadID.Text = "Read ID";
            btnReadID.UseVisualStyleBackColor = true;
            btnReadID.Click += new System.EventHandler(btnReadID_Click);
            btnBrowseKeyFile.Location = new System.Drawing.Point(241, 211);
            btnBrowseKeyFile.Name = "btnBrowseKeyFile";
            btnBrowseKeyFile.Size = new System.Drawing.Size(58, 25);
            btnBrowseKeyFile.TabIndex = 2;
            btnBrowseKeyFile.Text = "Browse";
            btnBrowseKeyFile.UseVisualStyleBackColor = true;
            btnBrowseKeyFile.Click += new System.EventHandler(btnBrowseKeyFileClick);
            btnBrowseAppFile.Location = new System.Drawing.Point(241, 49);
            btnBrowseAppFile.Name = "btnBrowseAppFile";
            btnBrowseAppFile.Size = new System.Drawing.Size(58, 25);
            btnBrowseAppFile.TabIndex = 2;
            btnBrowseAppFile.Text = "Browse";
            btnBrowseAppFile.UseVisualStyleBackColor = true;
            btnBrowseAppFile.Click += new System.EventHandler(btnBrowseAppFile_Click);
            txtkeyFile.Location = new System.Drawing.Point(32, 212);
            txtkeyFile.Name = "txtkeyFile";
            txtkeyFile.Size = new System.Drawing.Size(203, 22);
            txtkeyFile.TabIndex = 1;
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(29, 185);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(46, 14);
            label7.TabIndex = 0;
            label7.Text = "Key file";
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(29, 89);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(46, 14);
            label5.TabIndex = 0;
            label5.Text = "Chip ID";
            txtAppFile.Location = new System.Drawing.Point(32, 50);
            txtAppFile.Name = "txtAppFile";
            txtAppFile.Size = new System.Drawing.Size(203, 22);
            txtAppFile.TabIndex = 1;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(29, 33);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(75, 14);
            label3.TabIndex = 0;
            label3.Text = "Firmware file";
            btnWrite.Location = new System.Drawing.Point(583, 44);
            btnWrite.Name = "btnWrite";
            btnWrite.Size = new System.Drawing.Size(88, 25);
            btnWrite.TabIndex = 2;
            btnWrite.Text = "Write";
            btnWrite.UseVisualStyleBackColor = true;
            btnWrite.Click += new System.EventHandler(btnWrite_Click);
            groupBox3.Controls.Add(label18);
            groupBox3.Controls.Add(pgBar);
            groupBox3.Controls.Add(btnWrite);
            groupBox3.Controls.Add(lblWriteFail);
            groupBox3.Controls.Add(lblprogress);
            groupBox3.Controls.Add(lblWriteSucc);
            groupBox3.Controls.Add(label15);
            groupBox3.Location = new System.Drawing.Point(13, 295);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(708, 140);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Progress";
            pgBar.Location = new System.Drawing.Point(32, 45);
            pgBar.Name = "pgBar";
            pgBar.Size = new System.Drawing.Size(530, 23);
            pgBar.Step = 1;
            pgBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            pgBar.TabIndex = 0;
            lblprogress.AutoSize = true;
            lblprogress.Location = new System.Drawing.Point(33, 26);
            lblprogress.Name = "lblprogress";
            lblprogress.Size = new System.Drawing.Size(30, 17);
            lblprogress.TabIndex = 0;
            lblprogress.Text = "0%";
            opendlg.FileName = "Open firmware file";
            opendlg.Filter = "bin file|*.bin";
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{tsbtnOpenIDFile});
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(734, 25);
            toolStrip1.TabIndex = 4;
            toolStrip1.Text = "toolStrip1";
            tsbtnOpenIDFile.Image = BmpDataReadTest.Properties.Resources.@file;
            tsbtnOpenIDFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsbtnOpenIDFile.Name = "tsbtnOpenIDFile";
            tsbtnOpenIDFile.Size = new System.Drawing.Size(100, 22);
            tsbtnOpenIDFile.Text = "Open ID File";
            tsbtnOpenIDFile.Click += new System.EventHandler(tsbtnOpenIDFile_Click);
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(31, 144);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(33, 14);
            label6.TabIndex = 4;
            label6.Text = "Succ";
            lblIDSucc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblIDSucc.Font = new System.Drawing.Font("Tahoma", 11f, System.Drawing.FontStyle.Bold);
            lblIDSucc.ForeColor = System.Drawing.Color.Green;
            lblIDSucc.Location = new System.Drawing.Point(74, 138);
            lblIDSucc.Name = "lblIDSucc";
            lblIDSucc.Size = new System.Drawing.Size(80, 26);
            lblIDSucc.TabIndex = 4;
            lblIDSucc.Text = "0";
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(173, 144);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(23, 14);
            label9.TabIndex = 4;
            label9.Text = "Fail";
            lblIDFail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblIDFail.Font = new System.Drawing.Font("Tahoma", 11f, System.Drawing.FontStyle.Bold);
            lblIDFail.ForeColor = System.Drawing.Color.Red;
            lblIDFail.Location = new System.Drawing.Point(211, 138);
            lblIDFail.Name = "lblIDFail";
            lblIDFail.Size = new System.Drawing.Size(80, 26);
            lblIDFail.TabIndex = 4;
            lblIDFail.Text = "0";
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(29, 213);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(33, 14);
            label11.TabIndex = 4;
            label11.Text = "Succ";
            lblActivateSucc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblActivateSucc.Font = new System.Drawing.Font("Tahoma", 11f, System.Drawing.FontStyle.Bold);
            lblActivateSucc.ForeColor = System.Drawing.Color.Green;
            lblActivateSucc.Location = new System.Drawing.Point(72, 207);
            lblActivateSucc.Name = "lblActivateSucc";
            lblActivateSucc.Size = new System.Drawing.Size(80, 26);
            lblActivateSucc.TabIndex = 4;
            lblActivateSucc.Text = "0";
            lblActivateFail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblActivateFail.Font = new System.Drawing.Font("Tahoma", 11f, System.Drawing.FontStyle.Bold);
            lblActivateFail.ForeColor = System.Drawing.Color.Red;
            lblActivateFail.Location = new System.Drawing.Point(209, 207);
            lblActivateFail.Name = "lblActivateFail";
            lblActivateFail.Size = new System.Drawing.Size(80, 26);
            lblActivateFail.TabIndex = 4;
            lblActivateFail.Text = "0";
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(171, 213);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(23, 14);
            label14.TabIndex = 4;
            label14.Text = "Fail";
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Tahoma", 9f);
            label15.Location = new System.Drawing.Point(36, 92);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(33, 14);
            label15.TabIndex = 4;
            label15.Text = "Succ";
            lblWriteSucc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblWriteSucc.Font = new System.Drawing.Font("Tahoma", 11f, System.Drawing.FontStyle.Bold);
            lblWriteSucc.ForeColor = System.Drawing.Color.Green;
            lblWriteSucc.Location = new System.Drawing.Point(79, 86);
            lblWriteSucc.Name = "lblWriteSucc";
            lblWriteSucc.Size = new System.Drawing.Size(80, 26);
            lblWriteSucc.TabIndex = 4;
            lblWriteSucc.Text = "0";
            lblWriteFail.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblWriteFail.Font = new System.Drawing.Font("Tahoma", 11f, System.Drawing.FontStyle.Bold);
            lblWriteFail.ForeColor = System.Drawing.Color.Red;
            lblWriteFail.Location = new System.Drawing.Point(216, 86);
            lblWriteFail.Name = "lblWriteFail";
            lblWriteFail.Size = new System.Drawing.Size(80, 26);
            lblWriteFail.TabIndex = 4;
            lblWriteFail.Text = "0";
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Tahoma", 9f);
            label18.Location = new System.Drawing.Point(178, 92);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(23, 14);
            label18.TabIndex = 4;
            label18.Text = "Fail";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(734, 447);
            Controls.Add(toolStrip1);
            Controls.Add(groupBox3);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            this.Font = new System.Drawing.Font("Tahoma", 10f);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "UpgradeSimplefrm";
            this.Text = "FPRO_2";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Restores the saved state once the form shows: the baud rate (defaulting to "57600"), the
        /// port list, then the firmware path and its preloaded bytes.
        /// </summary>
        private void UpgradeSimplefrm_Shown(object sender, System.EventArgs e) {
            string savedBaudRate = IniHelper.GetIniKeyValue(sectionFile, "BauteRate", "57600");
            for (int index = 0; index < cmbBaudrate.Items.Count; index++) {
                // Setting SelectedIndex fires the baud rate handler, which pushes the value to CPS
                // and writes it back to the INI. A saved value not in the list leaves nothing
                // selected.
                if (cmbBaudrate.Items[index].ToString() == savedBaudRate) cmbBaudrate.SelectedIndex = index;
            }
            CheckPorts();
            if (System.IO.File.Exists(fileName)) {
                string appFile = IniHelper.GetIniKeyValue(sectionFile, keyFilepath);
                // Without a saved path, or if the saved file no longer exists, the text box and
                // buffer stay empty.
                if (string.IsNullOrEmpty(appFile)) return;
                if (!System.IO.File.Exists(appFile)) return;
                txtAppFile.Text = appFile;
                using (System.IO.FileStream stream = System.IO.File.OpenRead(appFile)) {
                    buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, buffer.Length);
                    Log.Debug("file size:" + buffer.Length);
                }
            }
        }
        /// <summary>
        /// Static logger named after the declaring type, shared by every method here, including the
        /// static ones.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Relative names; the constructor rewrites both into paths in the application's startup
        /// folder.
        /// </summary>
        private static string fileName = "config.ini";
        private static string idSavedFile = "read_id.txt";
    }
}
