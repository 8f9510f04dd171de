/*
 * Lays out one row per extension: a label, a path box named path_ plus the extension, and a browse
 * button. The constructor copies each path_ setting into its box, and Save copies the boxes back.
 * Each browse button's Tag holds its row's box, so one handler serves every row.
 */
namespace IMGManager
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Tools Association: the tool that the double-click edit runs for each extension, kept in
    /// the path_ settings. For .ipl the value "Default", or none, selects the built-in editor.
    /// Only the Save button writes the settings; closing otherwise keeps the old values.
    /// </summary>
    public class Settings : Form
    {
        /// <summary>
        /// This order sets the row order and pairs each pathBoxes slot with its setting key. An
        /// extension added here needs a matching path_ setting, or the settings indexer throws for
        /// the unknown key.
        /// </summary>
        private static readonly string[] extensions = { "dff", "txd", "col", "ifp", "ipl" };

        private TextBox[] pathBoxes = new TextBox[extensions.Length];

        public Settings()
        {
            InitializeComponent();

            // InitializeComponent must run first, because it creates the boxes that this loop
            // fills.
            for (int i = 0; i < extensions.Length; i++)
                pathBoxes[i].Text = (string)Properties.Settings.Default["path_" + extensions[i]];
        }

        private void browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            if (ofd.ShowDialog() == DialogResult.OK)
                ((TextBox)((Button)sender).Tag).Text = ofd.FileName;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < extensions.Length; i++)
                Properties.Settings.Default["path_" + extensions[i]] = pathBoxes[i].Text;

            // Save persists the user-scoped values; without it the new paths would last only for
            // this run.
            Properties.Settings.Default.Save();
            Close();
        }

        #region Windows Form Designer generated code

        public Panel panel1;
        private Button button1;

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1: a label, the tool's path and a browse button for each extension
            // 
            for (int i = 0; i < extensions.Length; i++)
            {
                Label label = new Label();
                label.Location = new Point(8, 11 + i * 28);
                label.Size = new Size(40, 13);
                label.Text = "." + extensions[i];

                this.pathBoxes[i] = new TextBox();
                this.pathBoxes[i].Location = new Point(50, 8 + i * 28);
                this.pathBoxes[i].Name = "path_" + extensions[i];
                this.pathBoxes[i].Size = new Size(300, 20);

                Button browse = new Button();
                browse.Location = new Point(356, 7 + i * 28);
                browse.Size = new Size(30, 22);
                browse.Tag = this.pathBoxes[i];
                browse.Text = "...";
                browse.Click += new EventHandler(this.browse_Click);

                this.panel1.Controls.AddRange(new Control[] { label, this.pathBoxes[i], browse });
            }
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Bottom;
            this.button1.Name = "button1";
            this.button1.Size = new Size(394, 23);
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 171);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tools Association";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
