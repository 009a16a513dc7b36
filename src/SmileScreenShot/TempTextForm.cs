/*
 * A borderless, topmost text-entry window. The constructor applies the caller's font and colour
 * and paints the form itself in that colour, so the one-pixel margin around the RichTextBox shows
 * as a frame; when the background image exists, the box's back colour comes from its top-left
 * pixel. OnSizeChanged keeps the box filling the form minus that margin.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SmileScreenShot
{
    /// <summary>
    /// 在截图上输入文字用的临时小窗口：无边框，一圈文字颜色的细框里是一个 RichTextBox，按给定的字体和颜色输入。
    /// ScreenShot 创建它之前把点击处到选区右下角的屏幕内容存为 tempTextBackGround.jpg，
    /// 输入框的底色取该图左上角（点击处）的颜色，使它与下面的截图相融。
    /// ScreenShot 重新被激活时从 richTextBox1 读回文字、颜色和字体。
    /// </summary>
    public class TempTextForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        public RichTextBox richTextBox1;

        public TempTextForm(Font font, Color color)
        {
            InitializeComponent();
            this.richTextBox1.Font = font;
            this.richTextBox1.ForeColor = color;
            this.BackColor = color;
            string background = Path.Combine(Application.StartupPath, "tempTextBackGround.jpg");
            if (File.Exists(background))
            {
                // 读入内存再建图，文件不被占用，下次截图可以覆盖它。
                using (Bitmap map = new Bitmap(new MemoryStream(File.ReadAllBytes(background))))
                {
                    // Only the top-left pixel is read, and the Bitmap is disposed right after.
                    this.richTextBox1.BackColor = map.GetPixel(0, 0);
                }
            }
        }

        /// <summary>
        /// 输入框四周留一像素的细框；窗口只有 1×1 时（ScreenShot 刚创建它时）输入框仍是 1×1，不会是负数大小。
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // A 100×40 window gives a 98×38 box at (1, 1).
            this.richTextBox1.Size = new Size(System.Math.Max(1, this.ClientSize.Width - 2), System.Math.Max(1, this.ClientSize.Height - 2));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(1, 1);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(98, 38);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // TempTextForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(100, 40);
            this.Controls.Add(this.richTextBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TempTextForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
