/*
 * Starts MainForm when there are no arguments; otherwise handles the arguments in order with a
 * console-mode DataManipulator and reports errors, help and values in message boxes. --icon writes
 * its shortcut at once, while --cobdir and --unit only store values, and the environment is
 * written a single time after every argument has been handled. Exceptions thrown by WriteShortcut,
 * SetCobdir or SetUnit are not caught inside the loop, so they end argument processing.
 */
using System;
using System.Windows.Forms;

namespace FixMissingLink
{
    class Program
    {
        private const String helptext = "Usage:\n" +
            "    FixMissingLink.exe --icon|-i (pico|network|terminal-server)\n" +
            "    FixMissingLink.exe --cobdir|-c directory [--unit|-u unit]\n" +
            "    FixMIssingLink.exe --print-env|-p\n" +
            "    FixMissingLink.exe --help|-h";
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                processArgs(args);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
        }

        [STAThread]
        private static void processArgs(string[] args)
        {
            // Console mode reads the current machine values first, so --print-env has something to
            // show, and makes SetEnvironmentVariables wait for the worker before this method
            // returns.
            DataManipulator dm = new DataManipulator(true);
            Boolean setEnviron = false;

            for (int i = 0; i < args.Length; i++)
            {
                String arg = args[i];
                switch (arg)
                {
                    case "--icon":
                    case "-i":
                        // Checks that a value follows the option: for ["-c"], Length - 1 is 0 and
                        // i + 1 is 1, so this errors, and continue ends the loop.
                        if ((args.Length - 1) < (i + 1))
                        {
                            showError("Too few arguments for --icon" +
                                Environment.NewLine + helptext);
                            continue;
                        }
                        // Pre-increment consumes the value, so the loop does not treat it as
                        // another option.
                        arg = args[++i];
                        switch (arg)
                        {
                            case "pico":
                                dm.WriteShortcut("wa000w.exe");
                                break;
                            case "network":
                                dm.WriteShortcut("wa000n.exe");
                                break;
                            case "terminal-server":
                                dm.WriteShortcut("wa000ts.exe");
                                break;
                            default:
                                showError("Invalid option for --icon: "
                                    + args[i] + Environment.NewLine + helptext);
                                break;
                        }
                        break;
                    case "--cobdir":
                    case "-c":
                        if ((args.Length - 1) < (i + 1))
                        {
                            showError("Too few arguments for --cobdir" +
                                Environment.NewLine + helptext);
                            continue;
                        }
                        // Validation happens here, so an invalid directory throws before later
                        // arguments are handled.
                        dm.SetCobdir(args[++i]);
                        setEnviron = true;
                        break;
                    case "--unit":
                    case "-u":
                        if ((args.Length - 1) < (i + 1))
                        {
                            showError("Too few arguments for --unit" +
                                Environment.NewLine + helptext);
                            continue;
                        }
                        dm.SetUnit(args[++i]);
                        setEnviron = true;
                        break;
                    case "--print-env":
                    case "-p":
                        // Shows the values as of this point in the argument order: "-c X -p" shows
                        // X already normalised but not yet written to the environment.
                        MessageBox.Show("cobdir: " + dm.GetCobdir() + Environment.NewLine +
                            "unit: " + dm.GetUnit());
                        break;
                    case "--help":
                    case "-h":
                        MessageBox.Show(helptext);
                        break;
                    default:
                        showError("Unrecognized command line argument: " +
                            args[i] + Environment.NewLine + helptext);
                        break;
                }
            }
            // Set by either --cobdir or --unit, so a lone --unit still writes the cobdir loaded
            // from the environment.
            if (setEnviron)
            {
                try
                {
                    // A null cobdir only shows a message here; the catch sees exceptions thrown on
                    // this thread, and errors inside DoWork are reported by the completed handler
                    // instead.
                    dm.SetEnvironmentVariables();
                }
                catch (Exception e)
                {
                    showError("Exception caught: " + e.Message);
                }
            }
        }

        private static void showError(String msg)
        {
            MessageBox.Show(
            msg, "Error",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        }
    }
}
