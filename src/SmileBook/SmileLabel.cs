/*
 * Draws a right-aligned column of line numbers: the tokens in Text are laid out top to bottom at a
 * fixed pitch of font height plus LineDistance, and any change to Text or LineDistance repaints
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 代码文档左边的行号栏：Text 中以空白分开的每个行号画成一行，
    /// 每行比字体高度再多隔 LineDistance，使行号与文本框中的行对齐。
    /// </summary>
    public class SmileLabel : Control
    {
        private float _lineDistance;

        public SmileLabel(IContainer container)
        {
            container.Add(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// 相邻两行之间在字体高度之外多出的距离。
        /// </summary>
        public float LineDistance
        {
            get { return _lineDistance; }
            set { _lineDistance = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, ClientRectangle);
            }
            // Spaces, tabs and line breaks all separate tokens and empty entries are dropped, so
            // "1\r\n2\r\n3" gives three rows.
            string[] lines = Text.Split(new char[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            float pitch = Font.Height + _lineDistance;
            using (SolidBrush fore = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = StringAlignment.Far;
                // Rows stop once their top reaches the control's height; with Font.Height 12 and
                // LineDistance 2 the pitch is 14, so a 100-pixel label draws eight rows, the last
                // at 98.
                for (int i = 0; i < lines.Length && i * pitch < Height; i++)
                {
                    // The 2-pixel gap keeps right-aligned digits off the right edge.
                    e.Graphics.DrawString(lines[i], Font, fore, new RectangleF(0, i * pitch, Width - 2, Font.Height), format);
                }
            }
        }
    }
}
