/*
 * These helpers drive WinForms windows and the radio stub for the UI tests. Ui reads private
 * fields by reflection. It runs an action while a WinForms timer, which ticks on the same thread
 * whenever a message loop pumps (including a modal dialog's loop), closes message boxes and fills
 * file dialogs. Radio starts the stub as a child process on a fresh serial device name and can
 * stop and restart it. Test parallelization is turned off for the assembly because tests share the
 * saved COM port, the config files and MainFrm's static state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the windows on the test's thread. Modal dialogs are answered by a timer: a message
    /// box is closed and its text kept, a file dialog is given the file.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Walks up the base types until one declares the field. The field must exist somewhere in
        /// the hierarchy, or the walk runs out of types.
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, Flags) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, Flags).GetValue(owner);
        }

        /// <summary>
        /// Returns the texts of the message boxes the action showed, in the order they were closed.
        /// The dialog is filled only once its file name box is visible, that is, once it is
        /// actually shown.
        /// </summary>
        public static List<string> Run(Action action, FileDialog dialog = null, string file = null)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The message box is recognised by the framework's internal form type name and
                    // its private text field.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(Get<string>(form, "msgbox_text"));
                        form.Close();
                    }
                }
                if (dialog != null && Get<ComboBox>(dialog, "fileNameComboBox").Visible)
                {
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    // Pressing Open or Save with the file name set makes the modal dialog return
                    // as if the user had chosen the file.
                    Get<Button>(dialog, "openSaveButton").PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
                // This pumps once more, so ticks and closes queued by the action are handled
                // before the timer is disposed.
                Application.DoEvents();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }

        public static void Show(Form form)
        {
            form.Show();
            Application.DoEvents();
        }
    }

    /// <summary>
    /// The radio stand-in, stubs/radio.py, on its own /dev/ttyUSB port.
    /// </summary>
    public class Radio : IDisposable
    {
        public const string ChipId = "1A2B3C4D";
        public const string Code = "ABC123";
        public static readonly string Root = FindRoot();
        /// <summary>
        /// A temporary file the stub writes the received firmware into, which the tests compare
        /// with what was sent.
        /// </summary>
        public readonly string Image = Path.GetTempFileName();
        public string Port;
        /// <summary>
        /// The counter is static, so every Radio, and every restart, gets a device name never used
        /// before in the run: /dev/ttyUSB40, then 41, and so on.
        /// </summary>
        private static int s_nextPort = 40;
        private Process m_process;

        public Radio()
        {
            Start();
        }

        /// <summary>
        /// Climbs from the output directory until stubs/radio.py is found. TrimEnd is needed
        /// because BaseDirectory ends with '/', and GetDirectoryName("a/b/") gives "a/b" rather
        /// than "a".
        /// </summary>
        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "radio.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }

        public void Start()
        {
            // A new port name each time, as a radio plugged in anew, so that CPS does not keep
            // the port of a radio that is gone.
            Port = "/dev/ttyUSB" + s_nextPort++;
            ProcessStartInfo info = new ProcessStartInfo("python3", "-u stubs/radio.py --id " + ChipId + " --code " + Code + " --image " + Image + " --port " + Port)
            {
                WorkingDirectory = Root,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            m_process = Process.Start(info);
            // This blocks until the stub writes its first line. The rest of its output is then
            // drained on a background thread, so a full pipe never stalls the stub.
            m_process.StandardOutput.ReadLine();
            new System.Threading.Thread(() => m_process.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            // After the kill, the loop waits until the stub's device file is gone, so a following
            // open fails at once rather than reaching the old port.
            Process.Start("kill", m_process.Id.ToString()).WaitForExit();
            m_process.WaitForExit();
            while (File.Exists(Port))
            {
                System.Threading.Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
