namespace BmpDataReadTest {
    internal static class Program {
        /// <summary>
        /// Starts the upgrade tool's window.
        /// </summary>
        [System.STAThread]
        private static void Main() {
            System.Windows.Forms.Application.EnableVisualStyles();
            // Must run before any window is created; false selects GDI text rendering for
            // controls.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new UpgradeSimplefrm());
        }
    }
}
