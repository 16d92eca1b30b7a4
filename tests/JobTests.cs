using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace FixMissingLink.Tests
{
    // Run under Xvfb with a fresh MONO_REGISTRY_PATH (README): every DataManipulator opens a
    // StatusForm, and the machine environment is the stand-in's registry store.
    public class JobTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance, so tests don't share files.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "fml" + Guid.NewGuid());
        private readonly string cobdir;

        public JobTests()
        {
            cobdir = Path.Combine(root, "cob");
            Directory.CreateDirectory(cobdir);
            Directory.CreateDirectory(Path.Combine(root, "home", "Desktop"));
            // Shortcuts land in this profile's Desktop folder; clearing it later gives the "Unable
            // to get user profile directory" error.
            System.Environment.SetEnvironmentVariable("UserProfile", Path.Combine(root, "home"));
            // A cobdir is stored without its leading '/', so the shortcut's paths start from '/'.
            Directory.SetCurrentDirectory("/");
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private static string Machine(string name)
        {
            return Environment.GetEnvironmentVariable(name, EnvironmentVariableTarget.Machine);
        }

        private static void RunProgram(params string[] args)
        {
            // Runs Main in-process with these arguments, so parsing, forms and environment all
            // share this test's process.
            typeof(DataManipulator).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        private string[] Shortcut()
        {
            // Single() also asserts that exactly one file reached the desktop.
            return File.ReadAllLines(Directory.GetFiles(Path.Combine(root, "home", "Desktop")).Single());
        }

        private string Stored(string dir)
        {
            // Mirrors how a cobdir is stored: lower-cased, separators trimmed at both ends, so
            // "/tmp/fmlAb/Cob/" becomes "tmp/fmlab/cob".
            return dir.ToLower().Trim(Path.DirectorySeparatorChar);
        }

        [Fact]
        public void CobdirWritesCobdirUnitAndPathOnce()
        {
            // root/Cob must exist for the run to accept it, yet it stores the same value as
            // root/cob since only case and the trailing '/' differ.
            string upper = Directory.CreateDirectory(Path.Combine(root, "Cob")).FullName;
            RunProgram("--cobdir", upper + "/", "-u", "42");

            Assert.Equal(Stored(cobdir), Machine("cobdir"));
            Assert.Equal("42", Machine("unit"));
            string path = Machine("path");
            // The cobdir is appended to the machine path after a ';'.
            Assert.EndsWith(";" + Stored(cobdir), path);

            // A second run with the same stored cobdir leaves path unchanged, so the entry is not
            // added twice.
            RunProgram("-c", upper);
            Assert.Equal(path, Machine("path"));

            // With no machine path DoWork throws: the run shows that in an error box and ends.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(
                @"SYSTEM\CurrentControlSet\Control\Session Manager\Environment", true))
                key.DeleteValue("path");
            string processPath = System.Environment.GetEnvironmentVariable("PATH");
            System.Environment.SetEnvironmentVariable("PATH", null);
            bool errorShown = false;
            // The WinForms timer ticks while the error box pumps messages, closing it so
            // RunProgram can return.
            using (Timer timer = new Timer { Interval = 100, Enabled = true })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Error").ToList())
                    {
                        errorShown = true;
                        form.Close();
                    }
                };
                RunProgram("-c", cobdir);
            }
            System.Environment.SetEnvironmentVariable("PATH", processPath);
            Assert.True(errorShown);
        }

        [Fact]
        public void SetChecksRejectBadValuesAndWriteNothing()
        {
            DataManipulator dm = new DataManipulator(true);
            Assert.Equal("cobdir is zero length", Assert.Throws<Exception>(() => dm.SetCobdir("")).Message);
            // A missing directory throws DirectoryNotFoundException, not the plain Exception the
            // other checks use.
            Assert.Throws<DirectoryNotFoundException>(() => dm.SetCobdir(Path.Combine(root, "none")));
            Assert.Equal("unit is zero length", Assert.Throws<Exception>(() => dm.SetUnit("")).Message);
            Assert.Equal("unit is not a number", Assert.Throws<Exception>(() => dm.SetUnit("4x")).Message);
            // The unit is kept as text, so leading zeros survive.
            dm.SetUnit("007");
            Assert.Equal("007", dm.GetUnit());

            string before = Machine("cobdir");
            // The bad unit throws while cobdir is still unchanged, so checks run before any write.
            Assert.Throws<Exception>(() => new DataManipulator().SetEnvironmentVariables(cobdir, "x"));
            Assert.Equal(before, Machine("cobdir"));
        }

        [Fact]
        public void WriteShortcutChecksWriteNoFile()
        {
            DataManipulator dm = new DataManipulator(cobdir, "1");
            Assert.Equal("Executable is zero length", Assert.Throws<Exception>(() => dm.WriteShortcut("")).Message);
            Assert.Equal("Executable does not exist", Assert.Throws<Exception>(() => dm.WriteShortcut("wa000w.exe")).Message);
            File.WriteAllText(Path.Combine(cobdir, "wa000w.exe"), "");
            // Once the executable exists the icon check fails next, so the executable is checked
            // first.
            Assert.Equal("Icon file does not exist", Assert.Throws<Exception>(() => dm.WriteShortcut("wa000w.exe")).Message);
            Assert.Equal("cobdir is unset", Assert.Throws<Exception>(() => new DataManipulator("", "1").WriteShortcut("wa000w.exe")).Message);
            // None of the failed calls left a file behind.
            Assert.Empty(Directory.GetFiles(Path.Combine(root, "home", "Desktop")));

            // With the executable present but no icon, the profile error shows the profile is
            // checked before the icon.
            System.Environment.SetEnvironmentVariable("UserProfile", null);
            Assert.Equal("Unable to get user profile directory", Assert.Throws<Exception>(() => dm.WriteShortcut("wa000w.exe")).Message);
        }

        [Fact]
        public void IconWritesShortcutFromStoredCobdir()
        {
            File.WriteAllText(Path.Combine(cobdir, "wa000n.exe"), "");
            // The icon is looked up in the cobdir's parent folder, which also becomes the working
            // directory.
            File.WriteAllText(Path.Combine(root, "talrotec.ico"), "");
            RunProgram("-c", cobdir);

            // "network" selects wa000n.exe, and the cobdir comes from the previous run's stored
            // value.
            RunProgram("--icon", "network");

            string[] lines = Shortcut();
            // The stored path lacks its leading '/' and resolves only because the constructor made
            // '/' the current directory.
            Assert.Contains("TargetPath=" + Stored(cobdir) + "/wa000n.exe", lines);
            Assert.Contains("IconLocation=" + Stored(root) + "/talrotec.ico", lines);
            Assert.Contains("WorkingDirectory=" + Stored(root) + "/", lines);
        }

        [Fact]
        public void MainFormSetAndShortcutMenu()
        {
            RunProgram("-c", cobdir, "-u", "1");
            string other = Path.Combine(root, "other");
            Directory.CreateDirectory(other);
            File.WriteAllText(Path.Combine(other, "wa000w.exe"), "");
            File.WriteAllText(Path.Combine(other, "wa000n.exe"), "");
            File.WriteAllText(Path.Combine(root, "talrotec.ico"), "");

            using (MainForm form = new MainForm())
            {
                form.Show();
                TextBox cobdirBox = (TextBox)form.Controls.Find("cobdirTextBox", true).Single();
                TextBox unitBox = (TextBox)form.Controls.Find("unitTextBox", true).Single();
                // The form starts with the values the first run stored.
                Assert.Equal(Stored(cobdir), cobdirBox.Text);
                Assert.Equal("1", unitBox.Text);

                cobdirBox.Text = other;
                unitBox.Text = "7";
                ((Button)form.Controls.Find("setButton", true).Single()).PerformClick();
                // Set finishes on a worker, so messages are pumped until path shows the new cobdir
                // or 20 seconds pass.
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!Machine("path").EndsWith(";" + Stored(other)) && DateTime.Now < end)
                    Application.DoEvents();
                Assert.Equal(Stored(other), Machine("cobdir"));
                Assert.Equal("7", Machine("unit"));
                Assert.EndsWith(";" + Stored(other), Machine("path"));

                MenuButton shortcut = (MenuButton)form.Controls.Find("shortcutButton", true).Single();
                // Item 0 is Pico, which writes a shortcut to wa000w.exe in the newly set cobdir.
                shortcut.Menu.Items[0].PerformClick();
                Assert.Contains("TargetPath=" + Stored(other) + "/wa000w.exe", Shortcut());
            }
        }
    }
}
