/*
 * A ToolStrip subclass that adds one Paint handler, which, under the system renderer only, clips
 * the paint area to the control minus its bottom two pixel rows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SmileBook
{
    public class SmileToolStrip : ToolStrip
    {
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SmileToolStrip_Paint);
            this.ResumeLayout(false);

        }

        public SmileToolStrip()
        {
            InitializeComponent();
        }

        private void SmileToolStrip_Paint(object sender, PaintEventArgs e)
        {
            ToolStrip ts = sender as ToolStrip;
            if (ts.RenderMode == ToolStripRenderMode.System)
            {
                // Height - 2 leaves out the last two rows; a 25-pixel-high strip clips to rows 0
                // through 22.
                Rectangle rect = new Rectangle(0, 0, this.Width, this.Height - 2);
                e.Graphics.SetClip(rect);
            }
        }
    }
}
