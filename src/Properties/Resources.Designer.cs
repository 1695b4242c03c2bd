namespace MagicForms.Properties
{
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// The program's images and icon. Visual Studio writes this class from Resources.resx; here the
    /// images are embedded as files beside it (blank placeholder art), which the .NET SDK builds for net48 as they are.
    /// </summary>
    internal class Resources
    {
        private static Stream GetStream(string name)
        {
            return typeof(Resources).Assembly.GetManifestResourceStream("MagicForms.Properties." + name);
        }

        private static Bitmap GetBitmap(string name)
        {
            // GDI+ reads a bitmap's stream for as long as the bitmap lives: the stream stays open with it
            return new Bitmap(GetStream(name + ".png"));
        }

        internal static Icon MagicFormsicon2
        {
            get
            {
                using (Stream stream = GetStream("MagicFormsicon2.ico"))
                {
                    return new Icon(stream);
                }
            }
        }

        internal static Bitmap error
        {
            get { return GetBitmap("error"); }
        }

        internal static Bitmap filter
        {
            get { return GetBitmap("filter"); }
        }

        internal static Bitmap filter_cross
        {
            get { return GetBitmap("filter_cross"); }
        }

        internal static Bitmap Arrow
        {
            get { return GetBitmap("Arrow"); }
        }
    }
}
