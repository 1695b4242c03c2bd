using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MagicForms.Tests
{
    /// <summary>
    /// A Visual LIC folder as the program finds it: the stand-in databases made from stubs/VisualLIC with the
    /// sample records of Sample.sql, the shipped forms, the registry value Path, the folder as working directory
    /// and the Indian culture. The program's main window is started in it as Program.Main starts it.
    /// </summary>
    public sealed class VisualLic
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// A new folder for each test process, so separate runs don't share databases or registry.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "MagicFormsTests-" + Guid.NewGuid().ToString("N"));
        public static string Temp { get { return Path.Combine(Folder, "MagicForms", "PDF", "Temp"); } }

        static VisualLic()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Data"));
            Directory.CreateDirectory(Temp);
            string policies = Path.Combine(Folder, "MagicForms", "PDF", "Policies");
            Directory.CreateDirectory(policies);
            foreach (string pdf in Directory.GetFiles(Path.Combine(Root, "src", "MagicForms", "PDF", "Policies")))
            {
                File.Copy(pdf, Path.Combine(policies, Path.GetFileName(pdf)));
            }
            foreach (string db in new[] { "Vmp", "Vmpsys" })
            {
                Execute(Path.Combine(Folder, "Data", db + ".accdb"), File.ReadAllText(Path.Combine(Root, "stubs", "VisualLIC", db + ".sql")));
            }
            // Runs after both databases exist; attaching Vmpsys lets Sample.sql fill tables in
            // both files in one script.
            Sql("Vmp", "ATTACH '" + Path.Combine(Folder, "Data", "Vmpsys.accdb") + "' AS vmpsys; "
                + File.ReadAllText(Path.Combine(Root, "stubs", "VisualLIC", "Sample.sql")));
            // Has to come before the first registry access below, so that Mono keeps the registry
            // under the test folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Bralerio\Visual LIC"))
            {
                key.SetValue("Path", Folder + Path.DirectorySeparatorChar);
            }
            Environment.CurrentDirectory = Folder;
            // Applies to threads that set no culture of their own, for example in number and date
            // formats.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-IN");
            // Lets exceptions on the UI thread reach the test instead of a dialog; it must run
            // before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        /// <summary>Runs SQL on a database of the Visual LIC folder (Vmp or Vmpsys).</summary>
        public static void Sql(string db, string sql)
        {
            Execute(Path.Combine(Folder, "Data", db + ".accdb"), sql);
        }

        private static void Execute(string file, string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + file))
            {
                con.Open();
                using (var cmd = new SqliteCommand(sql, con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                // Trimming the trailing separator matters: GetDirectoryName of "/a/b/" is "/a/b",
                // so the loop would never move up.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
