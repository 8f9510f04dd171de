/*
 * Builds a fixed About dialog that names the program with its version. Its one OK button is also
 * the accept button, so Enter or a click closes it with DialogResult.OK.
 */
namespace IMGManager
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Help > About. pictureBox1 is kept out of the skin by the caller; it has no image (missing
    /// art is a blank placeholder).
    /// </summary>
    public class About : Form
    {
        public About()
        {
            InitializeComponent();
            // Application.ProductVersion is read from the running assembly when the form is built.
            label1.Text = "IMG Manager " + Application.ProductVersion;
        }

        #region Windows Form Designer generated code

        public PictureBox pictureBox1;
        private Label label1;
        private Button button1;

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.button1 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(72, 28);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(157, 72);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // About
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(244, 107);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
