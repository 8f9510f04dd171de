/*
 * Builds a resizable dialog in which a multiline, non-wrapping text box fills the space above a
 * bottom-docked Update button. Only that button returns DialogResult.OK, so the caller can tell an
 * update from a close.
 */
namespace IMGManager
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Built-in IPL editor. The caller fills textBox1 and writes it back when ShowDialog returns
    /// OK (the Update button); closing otherwise gives Cancel.
    /// </summary>
    public class CbinEditor : Form
    {
        public CbinEditor()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        public TextBox textBox1;
        private Button button1;

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.TabIndex = 0;
            this.textBox1.WordWrap = false;
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Dock = DockStyle.Bottom;
            this.button1.Name = "button1";
            this.button1.Size = new Size(584, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Update";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // CbinEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 361);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Name = "CbinEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IPL Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
