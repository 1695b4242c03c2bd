using System;
using System.Windows.Forms;

namespace MagicForms
{
    static class Program
    {
        /// <summary>
        /// The Visual LIC folder (registry value Path), without its trailing separator.
        /// </summary>
        internal static string DBPath
        {
            get
            {
                string path;
                // A missing key gives null, and the path is then empty.
                using (Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Bralerio\Visual LIC"))
                {
                    path = regkey == null ? string.Empty : regkey.GetValue("Path", string.Empty).ToString();
                }
                if (path == "")
                {
                    path = @"C:\VMPRO\";
                }
                // Every trailing separator goes: the default C:\VMPRO\ becomes C:\VMPRO.
                return path.TrimEnd('\\', '/');
            }
        }

        /// <summary>
        /// Opens a document or folder with the desktop's opener (xdg-open where the system is not Windows).
        /// </summary>
        internal static void OpenPath(string path)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                // The quotes keep a path with spaces as one argument.
                System.Diagnostics.Process.Start("xdg-open", "\"" + path + "\"");
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must come before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MagicForms());
        }
    }
}
