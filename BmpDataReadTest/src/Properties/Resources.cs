namespace BmpDataReadTest.Properties {
    /// <summary>
    /// The window's images. The tool-strip button's image is a blank 16x16 placeholder: its art is
    /// not part of the source.
    /// </summary>
    internal static class Resources {
        internal static System.Drawing.Bitmap @file {
            get { return new System.Drawing.Bitmap(16, 16); }
        }
    }
}
