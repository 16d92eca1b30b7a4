namespace FixMissingLink
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cobdirLabel = new System.Windows.Forms.Label();
            this.cobdirTextBox = new System.Windows.Forms.TextBox();
            this.unitLabel = new System.Windows.Forms.Label();
            this.unitTextBox = new System.Windows.Forms.TextBox();
            this.setButton = new System.Windows.Forms.Button();
            this.shortcutButton = new FixMissingLink.MenuButton();
            this.shortcutMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.picoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terminalServerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shortcutMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cobdirLabel
            // 
            this.cobdirLabel.AutoSize = true;
            this.cobdirLabel.Location = new System.Drawing.Point(12, 15);
            this.cobdirLabel.Name = "cobdirLabel";
            this.cobdirLabel.Size = new System.Drawing.Size(38, 13);
            this.cobdirLabel.TabIndex = 0;
            this.cobdirLabel.Text = "cobdir";
            // 
            // cobdirTextBox
            // 
            this.cobdirTextBox.Location = new System.Drawing.Point(60, 12);
            this.cobdirTextBox.Name = "cobdirTextBox";
            this.cobdirTextBox.Size = new System.Drawing.Size(212, 20);
            this.cobdirTextBox.TabIndex = 1;
            // 
            // unitLabel
            // 
            this.unitLabel.AutoSize = true;
            this.unitLabel.Location = new System.Drawing.Point(12, 41);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(24, 13);
            this.unitLabel.TabIndex = 2;
            this.unitLabel.Text = "unit";
            // 
            // unitTextBox
            // 
            this.unitTextBox.Location = new System.Drawing.Point(60, 38);
            this.unitTextBox.Name = "unitTextBox";
            this.unitTextBox.Size = new System.Drawing.Size(212, 20);
            this.unitTextBox.TabIndex = 3;
            // 
            // setButton
            // 
            this.setButton.Location = new System.Drawing.Point(60, 64);
            this.setButton.Name = "setButton";
            this.setButton.Size = new System.Drawing.Size(75, 23);
            this.setButton.TabIndex = 4;
            this.setButton.Text = "Set";
            this.setButton.UseVisualStyleBackColor = true;
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // 
            // shortcutButton
            // 
            this.shortcutButton.Location = new System.Drawing.Point(172, 64);
            this.shortcutButton.Menu = this.shortcutMenu;
            this.shortcutButton.Name = "shortcutButton";
            this.shortcutButton.Size = new System.Drawing.Size(100, 23);
            this.shortcutButton.TabIndex = 5;
            this.shortcutButton.Text = "Shortcut";
            this.shortcutButton.UseVisualStyleBackColor = true;
            // 
            // shortcutMenu
            // 
            this.shortcutMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.picoMenuItem,
            this.networkMenuItem,
            this.terminalServerMenuItem});
            this.shortcutMenu.Name = "shortcutMenu";
            // 
            // picoMenuItem
            // 
            this.picoMenuItem.Name = "picoMenuItem";
            this.picoMenuItem.Text = "Pico";
            this.picoMenuItem.Click += new System.EventHandler(this.picoMenuItem_Click);
            // 
            // networkMenuItem
            // 
            this.networkMenuItem.Name = "networkMenuItem";
            this.networkMenuItem.Text = "Network";
            this.networkMenuItem.Click += new System.EventHandler(this.networkMenuItem_Click);
            // 
            // terminalServerMenuItem
            // 
            this.terminalServerMenuItem.Name = "terminalServerMenuItem";
            this.terminalServerMenuItem.Text = "Terminal server";
            this.terminalServerMenuItem.Click += new System.EventHandler(this.terminalServerMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 99);
            this.Controls.Add(this.cobdirLabel);
            this.Controls.Add(this.cobdirTextBox);
            this.Controls.Add(this.unitLabel);
            this.Controls.Add(this.unitTextBox);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.shortcutButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "FixMissingLink";
            this.shortcutMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label cobdirLabel;
        private System.Windows.Forms.TextBox cobdirTextBox;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.TextBox unitTextBox;
        private System.Windows.Forms.Button setButton;
        private MenuButton shortcutButton;
        private System.Windows.Forms.ContextMenuStrip shortcutMenu;
        private System.Windows.Forms.ToolStripMenuItem picoMenuItem;
        private System.Windows.Forms.ToolStripMenuItem networkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem terminalServerMenuItem;
    }
}
