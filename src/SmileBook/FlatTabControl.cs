/*
 * Draws a TabControl entirely itself. OnPaint fills the background with the parent's colour, draws
 * a white bordered page, then draws each tab through DrawTab, joining the selected tab to the
 * page. Close marks are 7-pixel squares at each tab's right end, located by GetCloseRect. Mouse
 * moves keep the mark under the pointer in _hotClose so it is painted in the hot colour, and a
 * left-button release over a mark removes that page. Each appearance setter calls Invalidate so
 * changes show at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 扁平的自绘 TabControl：选中的标签与页面连成一片，可以用别的字体和颜色写标题；
    /// ShowCloseButton 时每个标签右边有一个关闭标记，点击它就把该页从 TabPages 中移除。
    /// </summary>
    public class FlatTabControl : TabControl
    {
        private static readonly Color BorderColor = Color.FromArgb(150, 166, 189);
        private static readonly Color TabBackColor = Color.FromArgb(222, 229, 238);
        private static readonly Color CloseHotColor = Color.FromArgb(213, 66, 22);
        // Mono 的 TabControl 标签放不下时为真的内部属性；Windows 上没有它（为 null）。
        private static readonly PropertyInfo ShowSlider = typeof(TabControl).GetProperty("ShowSlider", BindingFlags.Instance | BindingFlags.NonPublic);

        private Color _selectedColor = SystemColors.ControlText;
        /// <summary>
        /// Null means SelectedFont falls back to Font, read at each use, so later Font changes
        /// still apply.
        /// </summary>
        private Font _selectedFont;
        private bool _selectedItemIsDifferent = true;
        /// <summary>
        /// Starts false; the constructor sets ShowCloseButton through the property, which also sets
        /// Padding.
        /// </summary>
        private bool _showCloseButton;
        private Color _tabForeColor = SystemColors.ControlText;
        private StringAlignment _textAlignment = StringAlignment.Center;
        // 鼠标所在的关闭标记属于哪一页，-1 表示不在任何关闭标记上。
        private int _hotClose = -1;

        public FlatTabControl()
        {
            // UserPaint hands all drawing to OnPaint, AllPaintingInWmPaint with
            // OptimizedDoubleBuffer skips the separate background erase to avoid flicker, and
            // ResizeRedraw repaints on every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Goes through the property rather than the field so the wider Padding is applied as
            // well.
            ShowCloseButton = true;
        }

        /// <summary>
        /// 选中标签的文字颜色（SelectedItemIsDifferent 时）。
        /// </summary>
        public Color SelectedColor
        {
            get { return _selectedColor; }
            set { _selectedColor = value; Invalidate(); }
        }

        /// <summary>
        /// 选中标签的文字字体（SelectedItemIsDifferent 时），未设置时用 Font。
        /// </summary>
        public Font SelectedFont
        {
            get { return _selectedFont ?? Font; }
            set { _selectedFont = value; Invalidate(); }
        }

        /// <summary>
        /// 选中标签是否用 SelectedFont 和 SelectedColor 书写；否则所有标签都用 Font 和 TabForeColor。
        /// </summary>
        [DefaultValue(true)]
        public bool SelectedItemIsDifferent
        {
            get { return _selectedItemIsDifferent; }
            set { _selectedItemIsDifferent = value; Invalidate(); }
        }

        /// <summary>
        /// 是否在每个标签上显示关闭标记；显示时标签加宽以留出它的位置。
        /// </summary>
        [DefaultValue(true)]
        public bool ShowCloseButton
        {
            get { return _showCloseButton; }
            set
            {
                _showCloseButton = value;
                // Padding.X grows from 6 to 16, widening each tab so the close mark at its right
                // end doesn't overlap the text.
                Padding = new Point(value ? 16 : 6, 3);
                Invalidate();
            }
        }

        /// <summary>
        /// 标签文字的颜色。
        /// </summary>
        public Color TabForeColor
        {
            get { return _tabForeColor; }
            set { _tabForeColor = value; Invalidate(); }
        }

        /// <summary>
        /// 标签文字在标签内的水平对齐方式。
        /// </summary>
        [DefaultValue(StringAlignment.Center)]
        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; Invalidate(); }
        }

        private Rectangle GetCloseRect(int index)
        {
            Rectangle tab = GetTabRect(index);
            // A 7x7 square whose right edge sits 6 pixels inside the tab, centred vertically; for
            // a tab at X 0, width 80, Y 2, height 20 it is (67, 8, 7, 7).
            return new Rectangle(tab.Right - 13, tab.Y + (tab.Height - 7) / 2, 7, 7);
        }

        private int CloseMarkAt(Point p)
        {
            // With close marks hidden, no point counts as a mark, so hovering and clicking fall
            // through to normal tab behaviour.
            if (_showCloseButton)
            {
                for (int i = 0; i < TabCount; i++)
                {
                    // The first tab whose square contains the point is returned.
                    if (GetCloseRect(i).Contains(p))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hot = CloseMarkAt(e.Location);
            // Repaints only when the hot mark changes, not on every mouse move.
            if (hot != _hotClose)
            {
                _hotClose = hot;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears the highlight when the pointer leaves the control straight from a mark.
            if (_hotClose != -1)
            {
                _hotClose = -1;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Only the release point is tested, so a left press elsewhere that is released over a
            // mark still closes that page.
            int index = e.Button == MouseButtons.Left ? CloseMarkAt(e.Location) : -1;
            if (index >= 0)
            {
                // Reset before removal so the highlight doesn't pass to the tab that slides into
                // this index.
                _hotClose = -1;
                TabPages.RemoveAt(index);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The area around the tabs takes the parent's background so the control blends in;
            // without a parent, its own BackColor is used.
            using (SolidBrush back = new SolidBrush(Parent != null ? Parent.BackColor : BackColor))
            {
                g.FillRectangle(back, ClientRectangle);
            }
            // With no pages, only the background is painted.
            if (TabCount == 0)
            {
                return;
            }
            Rectangle page = DisplayRectangle;
            // DisplayRectangle is the page content area; growing it by 1 on each side puts the
            // border just outside the content.
            page.Inflate(1, 1);
            using (Pen border = new Pen(BorderColor))
            {
                g.FillRectangle(Brushes.White, page);
                g.DrawRectangle(border, page.X, page.Y, page.Width - 1, page.Height - 1);
                // Tabs are drawn after the page so the selected tab can paint over the page's top
                // border.
                for (int i = 0; i < TabCount; i++)
                {
                    DrawTab(g, border, i, page);
                }
            }
            // 标签放不下时，Mono 的 TabControl（其内部属性 ShowSlider 为真）在标签条右端留有两个 17 像素见方的
            // 滚动按钮，但自绘时它不画，要在这里画出来。Windows 的滚动按钮是子窗口，自己会画。
            if (ShowSlider != null && (bool)ShowSlider.GetValue(this, null))
            {
                ControlPaint.DrawScrollButton(g, Width - 34, 1, 17, 17, ScrollButton.Left, ButtonState.Normal);
                ControlPaint.DrawScrollButton(g, Width - 17, 1, 17, 17, ScrollButton.Right, ButtonState.Normal);
            }
        }

        private void DrawTab(Graphics g, Pen border, int index, Rectangle page)
        {
            Rectangle tab = GetTabRect(index);
            bool selected = index == SelectedIndex;
            // 选中的标签与页面同为白色，并盖住它下面那段页面边线。
            Rectangle fill = new Rectangle(tab.X, tab.Y, tab.Width, selected ? page.Top - tab.Y + 1 : tab.Height);
            // Example: with tab Y 2 and page top 22, a selected tab's fill is 21 high, covering
            // rows 2 to 22 and so whitening the border row at 22.
            using (SolidBrush brush = new SolidBrush(selected ? Color.White : TabBackColor))
            {
                g.FillRectangle(brush, fill);
            }
            // Only the left, top and right edges are drawn; the open bottom lets the selected tab
            // join the page.
            g.DrawLine(border, tab.Left, tab.Bottom, tab.Left, tab.Top);
            g.DrawLine(border, tab.Left, tab.Top, tab.Right - 1, tab.Top);
            g.DrawLine(border, tab.Right - 1, tab.Top, tab.Right - 1, tab.Bottom);

            // The text box starts 3 pixels in and is 6 narrower, and 14 more comes off the right
            // when marks show, so the ellipsis appears before the text reaches the mark.
            Rectangle textRect = new Rectangle(tab.X + 3, tab.Y, tab.Width - 6 - (_showCloseButton ? 14 : 0), tab.Height);
            bool different = selected && _selectedItemIsDifferent;
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (SolidBrush text = new SolidBrush(different ? _selectedColor : _tabForeColor))
            {
                format.Alignment = _textAlignment;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                // NoWrap with EllipsisCharacter keeps a long title on one line, cut off with an
                // ellipsis.
                g.DrawString(TabPages[index].Text, different ? SelectedFont : Font, text, textRect, format);
            }

            if (_showCloseButton)
            {
                Rectangle close = GetCloseRect(index);
                // The hot mark uses CloseHotColor and the others use the tab text colour; the two
                // lines cross corner to corner to form an X.
                using (Pen pen = new Pen(index == _hotClose ? CloseHotColor : _tabForeColor, 1.4f))
                {
                    g.DrawLine(pen, close.Left, close.Top, close.Right, close.Bottom);
                    g.DrawLine(pen, close.Left, close.Bottom, close.Right, close.Top);
                }
            }
        }
    }
}
