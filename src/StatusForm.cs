using System;
using System.Windows.Forms;

namespace FixMissingLink
{
    /// <summary>
    /// Small window that DataManipulator shows while its worker writes the machine variables.
    /// </summary>
    public partial class StatusForm : Form
    {
        public StatusForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the step text and sets the progress bar, 0 to 100.
        /// </summary>
        public void Update(String text, int percent)
        {
            statusLabel.Text = text;
            progressBar.Value = percent;
        }
    }
}
