/*
 * Keeps a cobdir directory and a unit number, loads both from machine-level environment variables
 * when constructed without arguments, and validates new values through its setters.
 * SetEnvironmentVariables shows a StatusForm and starts a BackgroundWorker whose DoWork writes the
 * values back to the machine environment and appends cobdir to the machine PATH when no entry
 * matches it. Progress reaches the form through ProgressChanged, and RunWorkerCompleted hides it
 * and sets worker_is_done, which console mode polls to block until the work ends. WriteShortcut
 * separately creates a desktop shortcut to an executable inside cobdir, with an icon taken from
 * cobdir's parent directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;

namespace FixMissingLink
{
    class DataManipulator
    {
        /// <summary>
        /// Both stay null when the machine variable is missing; GetCobdir and GetUnit turn null
        /// into an empty string.
        /// </summary>
        private string cobdir, unit;
        /// <summary>
        /// Only the console constructor sets this, and it makes the first SetEnvironmentVariables
        /// overload wait for the worker.
        /// </summary>
        private Boolean noGui = false;
        /// <summary>
        /// Every constructor calls initWorker, so this is set once construction finishes.
        /// </summary>
        public BackgroundWorker bw;
        /// <summary>
        /// One status form for the whole instance: shown before the worker starts and hidden by the
        /// completed handler.
        /// </summary>
        private StatusForm sf = new StatusForm();
        /// <summary>
        /// Set true by DoWork and by the completed handler, and read by the console wait loop.
        /// </summary>
        private Boolean worker_is_done = false;

        public DataManipulator()
        {
            readEnv();
            initWorker();
        }

        public DataManipulator(Boolean console)
        {
            if (console)
                noGui = true;
            readEnv();
            initWorker();
        }

        /// <summary>
        /// This constructor skips readEnv and stores the arguments as given, without the checks in
        /// SetCobdir and SetUnit.
        /// </summary>
        public DataManipulator(String CobDir, String Unit)
        {
            cobdir = CobDir;
            unit = Unit;
            initWorker();
        }

        private void readEnv()
        {
            cobdir = Environment.GetEnvironmentVariable("cobdir",
                EnvironmentVariableTarget.Machine);
            unit = Environment.GetEnvironmentVariable("unit",
                EnvironmentVariableTarget.Machine);
        }

        /// <summary>
        /// Handlers are attached before any RunWorkerAsync call, so the first progress report
        /// already reaches the status form.
        /// </summary>
        private void initWorker()
        {
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(DoWork);
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.ProgressChanged += new ProgressChangedEventHandler(
            delegate (object sender, ProgressChangedEventArgs e)
            {
                // UserState is the message string passed as the second argument of ReportProgress
                // in DoWork.
                sf.Update(e.UserState.ToString(), e.ProgressPercentage);
            });
            // Sets worker_is_done, the flag the noGui wait loop in SetEnvironmentVariables polls.
            // Also shows the error when DoWork threw before writing all the variables.
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                delegate (object sender, RunWorkerCompletedEventArgs e)
                {
                    Console.WriteLine("Completed");
                    if (e.Error != null)
                        showError("Exception caught: " + e.Error.Message);
                    worker_is_done = true;
                    sf.Hide();
                });
        }

        /// <summary>
        /// A PATH ending in ';' yields an empty last entry, which DoWork keeps when it rejoins the
        /// array.
        /// </summary>
        private String[] getPath()
        {
            return Environment.GetEnvironmentVariable("path",
                EnvironmentVariableTarget.Machine).Split(';');
        }

        public String GetCobdir()
        {
            if (cobdir != null)
                return cobdir;
            else
                return "";
        }

        public String GetUnit()
        {
            if (unit != null)
                return unit;
            else
                return "";
        }

        /// <summary>
        /// Existence is checked on the raw input, then the stored value is lowercased and stripped
        /// of separators at both ends, e.g. "C:\App\Bin\" becomes "c:\app\bin".
        /// </summary>
        public void SetCobdir(String c)
        {
            if (c.Length == 0)
                throw new Exception("cobdir is zero length");
            if (!Directory.Exists(c))
                throw new DirectoryNotFoundException("cobdir does not exist (" + c + ")");
            this.cobdir = c.ToLower().Trim(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The original string is kept rather than the parsed number, so "007" is stored as "007";
        /// int.TryParse also accepts surrounding whitespace, which stays in the stored value.
        /// </summary>
        public void SetUnit(String u)
        {
            if (u.Length == 0)
                throw new Exception("unit is zero length");
            int unit;
            if (!int.TryParse(u, out unit))
                throw new Exception("unit is not a number");
            this.unit = u;
        }

        /// <summary>
        /// Validates the profile directory, the exe name and cobdir, then writes a .lnk whose
        /// target is cobdir\exe and whose icon and working directory come from cobdir's parent.
        /// </summary>
        public void WriteShortcut(String exe)
        {
            string path = Environment.GetEnvironmentVariable("UserProfile");
            if (path == null)
                throw new Exception("Unable to get user profile directory");
            if (exe.Length == 0)
                throw new Exception("Executable is zero length");
            if (cobdir == null || cobdir.Length == 0)
                throw new Exception("cobdir is unset");
            
            // For terminal server shortcuts, validate the username is in a
            // valid format. This will prevent support requests for new
            // terminals when the cause was not received properly by IT.
            if (exe == "wa000ts.exe")
            {
                string username = Environment.UserName;
                // A name shorter than two characters throws, while a non-numeric two-character
                // ending only shows a message and the shortcut is still created.
                if (username.Length < 2)
                    throw new Exception("Username is less than two characters long");
                int term_number;
                if (!int.TryParse(username.Substring(username.Length - 2, 2), out term_number))
                {
                    showError("Last two characters of username are not numbers");
                }
            }

            // The shortcut is placed in the Desktop folder under the profile directory.
            string shortcutPath = Path.Combine(path, "Desktop", "Talrotec Software System.lnk");

            // Remove the last name from the cobdir to let us write the icon location
            // Note that after the split there will probably an empty last element,
            // the length of cobdir split will always be one less than this code will
            // intentionally do, but don't worry about the last empty element because
            // we will not add another directory separator at the end of the array.
            String[] cobdir_split = cobdir.Split(Path.DirectorySeparatorChar);
            // Rejoins every element but the last, each followed by a separator: "c:\app\bin" gives
            // ["c:","app","bin"] and so "c:\app\"; an untrimmed "c:\app\bin\" gives
            // ["c:","app","bin",""] and so "c:\app\bin\".
            StringBuilder dir = new StringBuilder();
            for (int i = 0; i < cobdir_split.Length - 1; i++)
            {
                dir.Append(cobdir_split[i]);
                dir.Append(Path.DirectorySeparatorChar);
            }
            String iconDir = dir.ToString();

            // The executable must already exist inside cobdir itself, not in the parent.
            String exepath = Path.Combine(cobdir, exe);
            if (!File.Exists(exepath))
                throw new Exception("Executable does not exist");
            String iconLocation = Path.Combine(iconDir, "talrotec.ico");
            // We've already located our icon file, since pico doesn't have one
            // and so we can warn the user otherwise it will not have an icon in cobdir.
            if (!File.Exists(iconLocation))
                throw new Exception("Icon file does not exist");
            // Location of Wscript.shell
            // https://support.microsoft.com/en-us/kb/244677
            IWshRuntimeLibrary.WshShell wsh = new IWshRuntimeLibrary.WshShell();
            // CreateShortcut returns a plain object that has to be cast to IWshShortcut before its
            // properties can be set; nothing is written until Save.
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)
                wsh.CreateShortcut(shortcutPath);
            shortcut.Description = "The Talrotec Software System";
            shortcut.IconLocation = iconLocation;
            shortcut.TargetPath = exepath;
            // The working directory is the parent of cobdir, the same folder as the icon.
            shortcut.WorkingDirectory = iconDir;
            shortcut.Save();
        }

        /// <summary>
        /// A null cobdir stops here, before the form appears. Otherwise the worker starts and the
        /// GUI path returns at once, while console mode stays until the worker finishes.
        /// RunWorkerAsync throws if the worker is still busy.
        /// </summary>
        public void SetEnvironmentVariables()
        {
            if (cobdir == null)
            {
                showError("Cobdir is null");
                return;
            }
            if (unit == null)
            {
                showError("Unit is null");
            }

            sf.Show();
            bw.RunWorkerAsync();

            if (noGui)
            {
                while (!worker_is_done)
                {
                    // DoEvents processes this thread's messages, which keeps the status form
                    // painting and lets the progress and completed handlers run here; Sleep stops
                    // the loop from spinning.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Runs both setters before starting the worker, so invalid input hides the form and
        /// rethrows without touching the environment; unlike the other overload, this one never
        /// waits.
        /// </summary>
        public void SetEnvironmentVariables(String CobDir, String Unit)
        {
            sf.Show();

            try
            {
                SetCobdir(CobDir);
                SetUnit(Unit);
            }
            catch (Exception ex)
            {
                sf.Hide();
                throw ex;
            }

            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread: it writes cobdir, then unit if non-empty, then checks PATH,
        /// reporting 25, 50, 75 and finally 99 or 100 percent.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = false;
            // This early exit sets worker_is_done itself, and the completed handler still runs
            // afterwards.
            if (cobdir == null || cobdir.Length == 0)
            {
                showError("Cobdir is unset");
                e.Result = true;
                worker_is_done = true;
                return;
            }
            bw.ReportProgress(25, "Setting cobdir...");
            Environment.SetEnvironmentVariable("cobdir", cobdir, EnvironmentVariableTarget.Machine);
            // An empty or null unit leaves any existing machine value unchanged.
            if (unit != null && unit.Length > 0)
            {
                bw.ReportProgress(50, "Setting unit...");
                Environment.SetEnvironmentVariable("unit", unit, EnvironmentVariableTarget.Machine);
            }
            bw.ReportProgress(75, "Checking PATH...");
            // Normalised the same way as each PATH entry below, so "C:\App\Bin\" in PATH matches a
            // cobdir of "c:\app\bin".
            cobdir = cobdir.ToLower().Trim(Path.DirectorySeparatorChar);
            String[] path = getPath();
            Boolean cobdir_in_path = false;
            for (int i = 0; i < path.Length; i++)
            {
                string p = path[i].ToLower().Trim(Path.DirectorySeparatorChar);
                if (cobdir == p)
                {
                    cobdir_in_path = true;
                    break;
                }
            }
            if (!cobdir_in_path)
            {
                sf.Update("Setting PATH...", 99);
                // Rejoins the original entries and appends the normalised cobdir, e.g. "a;b"
                // becomes "a;b;c:\app\bin".
                String newpath = String.Join(";", path) + ";" + cobdir;
                Environment.SetEnvironmentVariable("path", newpath, EnvironmentVariableTarget.Machine);
            }
            else
            {
                bw.ReportProgress(100, "Cobdir is in PATH");
            }
            e.Result = true;
            worker_is_done = true;
        }

        private void showError(String message)
        {
            // Modal, so whichever thread calls this stops until the user closes the box.
            MessageBox.Show(message,
                "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
    }
}
