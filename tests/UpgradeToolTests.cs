/*
 * Tests the upgrade window against the radio stub, using the files it keeps in the startup
 * directory: config.ini for the baud rate and firmware path, and read_id.txt for the IDs read.
 * Start resets the window's static state so every window starts as in a new run. Click presses a
 * button while Ui.Run closes message boxes and answers the window's file dialog with the given
 * file. StartOnRadio saves the stub's port before the window starts, because the window picks up
 * the saved port when it is created.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BmpDataReadTest;
using Xunit;
using ZENTANIX.Pol.CpsCore;

namespace Tests
{
    public class UpgradeToolTests : IClassFixture<Radio>
    {
        /// <summary>
        /// The window keeps config.ini and read_id.txt in this directory, which the tests read,
        /// write and delete.
        /// </summary>
        private static readonly string Dir = Application.StartupPath;
        private readonly Radio m_radio;

        public UpgradeToolTests(Radio radio)
        {
            m_radio = radio;
        }

        /// <summary>
        /// A window as Program.Main creates it in a new run: the static file names and progress
        /// handlers of an earlier window in this test run are reset first.
        /// </summary>
        private static UpgradeSimplefrm Start()
        {
            // These statics may hold values left by an earlier window in the same test run.
            typeof(UpgradeSimplefrm).GetField("fileName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "config.ini");
            typeof(UpgradeSimplefrm).GetField("idSavedFile", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "read_id.txt");
            // Clearing the event's backing field drops the progress handlers that earlier windows
            // added, so they are not called for this one.
            typeof(CPS).GetField("CPSProgressChanged", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            UpgradeSimplefrm form = new UpgradeSimplefrm();
            Ui.Show(form);
            return form;
        }

        private static string Text(UpgradeSimplefrm form, string control)
        {
            return Ui.Get<Control>(form, control).Text;
        }

        private static System.Collections.Generic.List<string> Click(UpgradeSimplefrm form, string button, string file = null)
        {
            // The window's own open dialog is passed each time, and it is filled only if it is
            // actually shown.
            return Ui.Run(() => Ui.Get<Button>(form, button).PerformClick(), Ui.Get<FileDialog>(form, "opendlg"), file);
        }

        /// <summary>
        /// Saves a firmware path as Browse does, for a start that loads it.
        /// </summary>
        private static void SaveFirmware(byte[] image)
        {
            string firmware = Path.Combine(Dir, "write.bin");
            File.WriteAllBytes(firmware, image);
            // Points IniHelper at the window's config.ini, so the next Start loads this firmware
            // path.
            IniHelper.FilePath = Path.Combine(Dir, "config.ini");
            IniHelper.WriteIniKey("Path", "FilePath", firmware);
        }

        private UpgradeSimplefrm StartOnRadio()
        {
            new ZENTANIX.Pol.WebManagement().SaveCOM(m_radio.Port);
            return Start();
        }

        [Fact]
        public void StartCreatesFilesAndRestoresBaudRateAndFirmware()
        {
            // Both files are deleted so the window must create them itself.
            File.Delete(Path.Combine(Dir, "config.ini"));
            File.Delete(Path.Combine(Dir, "read_id.txt"));
            string firmware = Path.Combine(Dir, "start.bin");
            File.WriteAllBytes(firmware, new byte[] { 1, 2, 3 });
            using (UpgradeSimplefrm form = Start())
            {
                Assert.True(File.Exists(Path.Combine(Dir, "config.ini")));
                Assert.True(File.Exists(Path.Combine(Dir, "read_id.txt")));
                // A fresh config gives the default of 57600.
                Assert.Equal("57600", Text(form, "cmbBaudrate"));
                Ui.Get<ComboBox>(form, "cmbBaudrate").SelectedIndex = 1;
                // Selecting a baud rate takes effect in CPS immediately, not only at the next
                // start.
                Assert.Equal(115200, CPS.BautRate);
                Click(form, "btnBrowseAppFile", firmware);
            }
            // The chosen firmware path has been stored in config.ini under Path/FilePath.
            Assert.Equal(firmware, IniHelper.GetIniKeyValue("Path", "FilePath"));
            using (UpgradeSimplefrm form = Start())
            {
                // The second window restores both the baud rate chosen and the firmware chosen.
                Assert.Equal("115200", Text(form, "cmbBaudrate"));
                Assert.Equal(firmware, Text(form, "txtAppFile"));
            }
        }

        [Fact]
        public void SearchListsTheRadioPortAndTheChoiceComesBack()
        {
            // With no saved port, the only way the stub's port can come back in the next window is
            // the choice made from the search list.
            new ZENTANIX.Pol.WebManagement().SaveCOM("");
            using (UpgradeSimplefrm form = Start())
            {
                Click(form, "btnSearchPort");
                ComboBox ports = Ui.Get<ComboBox>(form, "cmbComm");
                ports.SelectedIndex = ports.Items.IndexOf(m_radio.Port);
            }
            using (UpgradeSimplefrm form = Start())
            {
                Assert.Equal(m_radio.Port, Text(form, "cmbComm"));
            }
        }

        [Fact]
        public void ReadIdShowsCountsAndKeepsTheIdOnce()
        {
            // The ID file starts empty, so its content after two reads is exactly what the reads
            // added.
            File.WriteAllText(Path.Combine(Dir, "read_id.txt"), "");
            using (UpgradeSimplefrm form = StartOnRadio())
            {
                Assert.Empty(Click(form, "btnReadID"));
                Assert.Empty(Click(form, "btnReadID"));
                Assert.Equal(Radio.ChipId, Text(form, "txtID"));
                // Both reads count as successes, but the file keeps the ID once, as "1A2B3C4D,"
                // and a newline.
                Assert.Equal("2", Text(form, "lblIDSucc"));
                Assert.Equal(Radio.ChipId + "," + Environment.NewLine, File.ReadAllText(Path.Combine(Dir, "read_id.txt")));
            }
        }

        [Fact]
        public void WriteSendsTheImageOverYModem()
        {
            // Seed 7 gives the same 3000 bytes each run; the stub writes what it receives into
            // m_radio.Image.
            byte[] image = new byte[3000];
            new Random(7).NextBytes(image);
            SaveFirmware(image);
            using (UpgradeSimplefrm form = StartOnRadio())
            {
                bool activateEnabled = false;
                // This records whether Activate is ever enabled while progress is reported during
                // the write, which must not happen.
                CPS.CPSProgressChanged += delegate { activateEnabled |= Ui.Get<Button>(form, "btnActivate").Enabled; };
                Assert.Equal(new[] { "Write flash successfully." }, Click(form, "btnWrite"));
                Assert.False(activateEnabled);
                Assert.Equal(100, Ui.Get<ProgressBar>(form, "pgBar").Value);
                Assert.Equal("1", Text(form, "lblWriteSucc"));
            }
            Assert.Equal(image, File.ReadAllBytes(m_radio.Image));
        }

        [Fact]
        public void ActivateUsesTheKeyFileCode()
        {
            string keys = Path.Combine(Dir, "keys.txt");
            // The key file maps IDs to codes, one per line, and the chip's line comes second, so
            // the lookup must go by ID.
            File.WriteAllText(keys, "FFFF0000=XYZ\n" + Radio.ChipId + "=" + Radio.Code + "\n");
            using (UpgradeSimplefrm form = StartOnRadio())
            {
                Click(form, "btnBrowseKeyFile", keys);
                Assert.Equal(new[] { "Activate radio successfully." }, Click(form, "btnActivate"));
                Assert.Equal("1", Text(form, "lblActivateSucc"));
            }
            // A wrong code for the right ID counts as a failed activation.
            File.WriteAllText(keys, Radio.ChipId + "=WRONG\n");
            using (UpgradeSimplefrm form = StartOnRadio())
            {
                Click(form, "btnBrowseKeyFile", keys);
                Assert.Equal(new[] { "Activate radio failed." }, Click(form, "btnActivate"));
                Assert.Equal("1", Text(form, "lblActivateFail"));
            }
            // With no line for the chip's ID, activation reports that no code was found instead of
            // trying.
            File.WriteAllText(keys, "FFFF0000=XYZ\n");
            using (UpgradeSimplefrm form = StartOnRadio())
            {
                Click(form, "btnBrowseKeyFile", keys);
                Assert.StartsWith("No activation code found for ID '" + Radio.ChipId + "'", Assert.Single(Click(form, "btnActivate")));
            }
        }

        [Fact]
        public void WithTheRadioStoppedReadIdAndWriteFail()
        {
            SaveFirmware(new byte[100]);
            using (UpgradeSimplefrm form = StartOnRadio())
            {
                // The first read succeeds while the stub runs, so the failures below come from
                // stopping it.
                Assert.Empty(Click(form, "btnReadID"));
                m_radio.Stop();
                try
                {
                    Assert.Single(Click(form, "btnReadID"));
                    Assert.Equal("1", Text(form, "lblIDFail"));
                    // Stop waits until the device file is gone, so the write fails already when
                    // opening the port.
                    Assert.Equal(new[] { "Open COM port failed." }, Click(form, "btnWrite"));
                }
                finally
                {
                    m_radio.Start();
                }
            }
        }

        [Fact]
        public void AWriteThatThrowsIsShownAndCounted()
        {
            SaveFirmware(new byte[100]);
            string ids = Path.Combine(Dir, "read_id.txt");
            File.Delete(ids);
            // A directory named read_id.txt cannot be opened as a file, so the window's use of it
            // fails.
            Directory.CreateDirectory(ids);
            try
            {
                UpgradeSimplefrm form = null;
                // The window is started inside Ui.Run, so any message box its start shows is
                // closed.
                Ui.Run(() => form = StartOnRadio());
                using (form)
                {
                    Assert.Single(Click(form, "btnWrite"));
                    Assert.Equal("1", Text(form, "lblWriteFail"));
                }
            }
            finally
            {
                // The directory is removed even when an assertion fails, so other tests can create
                // the file again.
                Directory.Delete(ids);
            }
        }
    }
}
