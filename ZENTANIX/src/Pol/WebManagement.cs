using System;
using System.IO;

namespace ZENTANIX.Pol
{
    /// <summary>
    /// Keeps the chosen serial port in a file beside the program, so the choice outlives the
    /// instance and the program run.
    /// </summary>
    public class WebManagement
    {
        private static readonly string s_comFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "com.txt");

        public void SaveCOM(string port)
        {
            File.WriteAllText(s_comFile, port ?? "");
        }

        public string GetCOM()
        {
            return File.Exists(s_comFile) ? File.ReadAllText(s_comFile).Trim() : "";
        }
    }
}
