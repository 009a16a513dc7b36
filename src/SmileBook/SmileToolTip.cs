/*
 * Shows wrapped text in a box on its parent: Show sets the text, sizes the box to the measured
 * text plus padding, centres its bottom edge on the given point, clamps it inside the parent, then
 * makes it visible above its siblings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 放在窗体上的提示框（SmileCalendar 用它显示某天的备忘录）：Show 写入文字，
    /// 按文字定大小，底边中点放在给定的点上，并保持在父控件之内。
    /// </summary>
    public class SmileToolTip : Control
    {
        private const int MaxTextWidth = 220;
        private const int TextPadding = 5;

        public SmileToolTip()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            Visible = false;
        }

        /// <summary>
        /// 显示提示文字，point 是父控件坐标中提示框底边的中点。
        /// </summary>
        public void Show(string text, Point point)
        {
            Text = text;
            Size textSize = TextRenderer.MeasureText(text, Font, new Size(MaxTextWidth, 0), TextFormatFlags.WordBreak);
            // The width is capped at MaxTextWidth in case one unbreakable word measures wider;
            // text measuring 180×30 gives a 190×40 box.
            Size = new Size(Math.Min(textSize.Width, MaxTextWidth) + 2 * TextPadding, textSize.Height + 2 * TextPadding);
            int x = point.X - Width / 2, y = point.Y - Height;
            if (Parent != null)
            {
                // Each coordinate ends between 0 and the parent's size minus the box's; when the
                // box is wider than the parent, Max wins and it sticks to the left edge.
                x = Math.Max(0, Math.Min(x, Parent.ClientSize.Width - Width));
                y = Math.Max(0, Math.Min(y, Parent.ClientSize.Height - Height));
            }
            Location = new Point(x, y);
            Visible = true;
            BringToFront();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, rect);
            }
            e.Graphics.DrawRectangle(SystemPens.InfoText, rect);
            Rectangle textRect = new Rectangle(TextPadding, TextPadding, Width - 2 * TextPadding, Height - 2 * TextPadding);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
