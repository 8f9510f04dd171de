/*
 * Builds one small fixed dialog that serves several jobs: the caller sets label1 and button1
 * before showing it and reads textBox1 afterwards.
 */
namespace IMGManager
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// One-line input dialog for Find and Rename. The caller sets the texts and reads textBox1
    /// when ShowDialog returns OK; Escape or closing gives Cancel.
    /// </summary>
    public class Misc : Form
    {
        public Misc()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        public Label label1;
        public TextBox textBox1;
        /// <summary>
        /// This button is public and is given no text here, so the caller names it for the job,
        /// such as Find or Update.
        /// </summary>
        public Button button1;
        private Button button2;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(80, 12);
            // Names are written with stringTo24bytes, which holds 24 characters.
            this.textBox1.MaxLength = 24;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(180, 20);
            this.textBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(104, 42);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(185, 42);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // Misc
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(274, 77);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Misc";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
