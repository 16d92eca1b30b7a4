/*
 * Main window that loads the stored cobdir and unit into its two text boxes, passes both boxes to
 * the DataManipulator when Set is clicked, and asks it for a desktop shortcut to the executable
 * picked from the Shortcut menu. Exceptions from either call are caught in the click handler and
 * shown in a modal error box.
 */
using System;
using System.Windows.Forms;

namespace FixMissingLink
{
    /// <summary>
    /// Shows the stored cobdir and unit, writes new ones with Set, and writes the desktop shortcut
    /// from the Shortcut menu.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// One instance serves the whole form: the constructor reads through it and both actions
        /// write through it.
        /// </summary>
        private DataManipulator dm = new DataManipulator();

        public MainForm()
        {
            InitializeComponent();
            cobdirTextBox.Text = dm.GetCobdir();
            unitTextBox.Text = dm.GetUnit();
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Text goes in unchecked; per the tests, a bad unit throws here before anything is
                // stored.
                dm.SetEnvironmentVariables(cobdirTextBox.Text, unitTextBox.Text);
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void picoMenuItem_Click(object sender, EventArgs e)
        {
            writeShortcut("wa000w.exe");
        }

        private void networkMenuItem_Click(object sender, EventArgs e)
        {
            writeShortcut("wa000n.exe");
        }

        private void terminalServerMenuItem_Click(object sender, EventArgs e)
        {
            writeShortcut("wa000ts.exe");
        }

        private void writeShortcut(String exe)
        {
            try
            {
                dm.WriteShortcut(exe);
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private static void showError(Exception ex)
        {
            // The tests find this box by its "Error" caption and close it.
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
