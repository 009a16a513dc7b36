/*
 * Custom-draws a search row under the SkinForm caption and a menu button in the caption, and turns
 * mouse actions on them into events. GetButtonRect is the one source of every button's bounds:
 * hit-testing, hover and press highlighting, painting and invalidation all use it, so the layout
 * follows the current client width each time. Mouse down records the pressed button, mouse move
 * tracks the hot one, and mouse up raises the matching event only if the pointer is still on that
 * button and it is enabled. OnLayout stretches tb_word to fill the space left of the right-hand
 * buttons.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 主窗口的外框：SkinForm 的标题栏下面是一行搜索栏。
    /// 左边是折叠左侧面板的按钮，中间是搜索框 tb_word，右边是后退、前进、搜索和搜索方式按钮；
    /// 标题栏上控制盒左边的设置按钮弹出窗体的 ContextMenuStrip。
    /// 这些按钮都由窗体自己绘制，MainForm 改变 LastPageEnable、NextPageEnable 后调用 Invalidate 重绘。
    /// </summary>
    public class SmileUI_SmileBook : SkinForm
    {
        /// <summary>
        /// The loops over buttons run from ShowNewWord to Configure, so those two must stay first
        /// and last and None must stay outside that range.
        /// </summary>
        private enum RowButton
        {
            None,
            ShowNewWord,
            LastPage,
            NextPage,
            Search,
            SearchStyle,
            Configure
        }

        private const int RowTop = 23;
        private const int ButtonHeight = 20;
        private const int ButtonWidth = 20;
        // 搜索框右边留给四个按钮的宽度。
        private const int RightButtonsWidth = 89;

        // 在字段初始化时创建：SkinForm 的构造函数已经会引起布局。
        protected TextBox tb_word = new TextBox();

        private bool _lastPageEnable;
        private bool _nextPageEnable;
        /// <summary>
        /// _hotButton is the button under the pointer, _pressedButton the one the left mouse button
        /// went down on; None means no button.
        /// </summary>
        private RowButton _hotButton = RowButton.None;
        private RowButton _pressedButton = RowButton.None;
        /// <summary>
        /// Supplies the band's background, the frame border and the hover and pressed fill colours.
        /// </summary>
        private SkinFormColorTable _colorTable = new SkinFormColorTable();

        public event EventHandler LastPage_Click;
        public event EventHandler NextPage_Click;
        public event EventHandler Search_Click;
        public event EventHandler SearchStyle_Click;
        public event EventHandler ShowNewWordClick;

        public SmileUI_SmileBook()
        {
            this.SuspendLayout();
            // tb_word has no border of its own; OnPaint draws a rounded white frame around it
            // instead.
            this.tb_word.BorderStyle = BorderStyle.None;
            this.tb_word.Name = "tb_word";
            this.tb_word.TabIndex = 1;
            this.ClientSize = new Size(596, 461);
            this.Controls.Add(this.tb_word);
            this.Name = "SmileUI_SmileBook";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 后退按钮是否可用。
        /// </summary>
        public bool LastPageEnable
        {
            get { return _lastPageEnable; }
            // Only this button's rectangle is invalidated, so toggling the state repaints just
            // that button.
            set { _lastPageEnable = value; Invalidate(GetButtonRect(RowButton.LastPage)); }
        }

        /// <summary>
        /// 前进按钮是否可用。
        /// </summary>
        public bool NextPageEnable
        {
            get { return _nextPageEnable; }
            set { _nextPageEnable = value; Invalidate(GetButtonRect(RowButton.NextPage)); }
        }

        private Rectangle GetButtonRect(RowButton button)
        {
            // The right-hand buttons start 2 pixels inside the 89-pixel strip and sit 21 pixels
            // apart; with a 596-pixel client width right is 509, so back is at 509, forward at
            // 530, search at 551 and the style button at 572, ending at 592.
            int right = ClientSize.Width - RightButtonsWidth + 2;
            switch (button)
            {
                case RowButton.ShowNewWord: return new Rectangle(6, RowTop, ButtonWidth, ButtonHeight);
                case RowButton.LastPage: return new Rectangle(right, RowTop, ButtonWidth, ButtonHeight);
                case RowButton.NextPage: return new Rectangle(right + ButtonWidth + 1, RowTop, ButtonWidth, ButtonHeight);
                case RowButton.Search: return new Rectangle(right + 2 * (ButtonWidth + 1), RowTop, ButtonWidth, ButtonHeight);
                case RowButton.SearchStyle: return new Rectangle(right + 3 * (ButtonWidth + 1), RowTop, ButtonWidth, ButtonHeight);
                case RowButton.Configure:
                    // The menu button exists only when a ContextMenuStrip is set; it takes the
                    // 28×20 area just left of the control box at the top edge, and its empty
                    // rectangle otherwise never contains a point and is skipped when painting.
                    return ContextMenuStrip == null ? Rectangle.Empty : new Rectangle(ControlBoxLeft - 28, 0, 28, 20);
                default: return Rectangle.Empty;
            }
        }

        protected override int CaptionTextRight
        {
            // The caption text stops before the menu button when there is one, so the title does
            // not run under it.
            get { return ContextMenuStrip == null ? ControlBoxLeft : GetButtonRect(RowButton.Configure).Left; }
        }

        private bool IsEnabled(RowButton button)
        {
            // Only the back and forward buttons can be disabled; every other button counts as
            // enabled.
            return (button != RowButton.LastPage || _lastPageEnable) && (button != RowButton.NextPage || _nextPageEnable);
        }

        private RowButton ButtonAt(Point p)
        {
            // Returns the first button in enum order whose rectangle holds the point; the menu
            // button lies above the row, so no two rectangles overlap.
            for (RowButton b = RowButton.ShowNewWord; b <= RowButton.Configure; b++)
            {
                if (GetButtonRect(b).Contains(p))
                {
                    return b;
                }
            }
            return RowButton.None;
        }

        private void SetHotButton(RowButton button)
        {
            if (button != _hotButton)
            {
                // Both the old and the new hot button are repainted so the old highlight is
                // cleared.
                Invalidate(GetButtonRect(_hotButton));
                _hotButton = button;
                Invalidate(GetButtonRect(_hotButton));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            RowButton button = ButtonAt(e.Location);
            // Presses off the buttons, or with a button other than the left one, are passed on to
            // the base handler; a press on a button is not.
            if (button == RowButton.None || e.Button != MouseButtons.Left)
            {
                base.OnMouseDown(e);
                return;
            }
            _pressedButton = button;
            Invalidate(GetButtonRect(button));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetHotButton(ButtonAt(e.Location));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The pressed button is read and cleared first, so it stops being drawn pressed
            // whatever happens next.
            RowButton pressed = _pressedButton;
            if (pressed == RowButton.None)
            {
                base.OnMouseUp(e);
                return;
            }
            _pressedButton = RowButton.None;
            Invalidate(GetButtonRect(pressed));
            // Releasing away from the pressed button, or on a disabled back or forward button,
            // cancels the click; pressing back, dragging to forward and releasing raises nothing.
            if (ButtonAt(e.Location) != pressed || !IsEnabled(pressed))
            {
                return;
            }
            EventHandler handler = null;
            switch (pressed)
            {
                case RowButton.ShowNewWord: handler = ShowNewWordClick; break;
                case RowButton.LastPage: handler = LastPage_Click; break;
                case RowButton.NextPage: handler = NextPage_Click; break;
                case RowButton.Search: handler = Search_Click; break;
                case RowButton.SearchStyle: handler = SearchStyle_Click; break;
                case RowButton.Configure:
                    Rectangle rect = GetButtonRect(RowButton.Configure);
                    // The menu opens at the menu button's bottom-left corner; this case sets no
                    // handler, so no event is raised for it.
                    ContextMenuStrip.Show(this, new Point(rect.Left, rect.Bottom));
                    break;
            }
            if (handler != null)
            {
                // The event is copied to a local before the null check, and the call uses that
                // copy.
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the form clears the hover highlight.
            SetHotButton(RowButton.None);
        }

        /// <summary>
        /// The width is clamped at 0 for when the client area is narrower than tb_word's left plus
        /// the 89-pixel strip, where the difference would be negative.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // 搜索框随窗体变宽，右边总是留出四个按钮。
            tb_word.Width = Math.Max(0, ClientSize.Width - tb_word.Left - RightButtonsWidth);
            base.OnLayout(levent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // 搜索栏接在标题栏下面，与边框同色。
            using (SolidBrush band = new SolidBrush(_colorTable.Back))
            {
                // The band runs from the top padding down to 4 pixels below the buttons, 2 pixels
                // in from each side.
                g.FillRectangle(band, 2, Padding.Top, ClientSize.Width - 4, RowTop + ButtonHeight + 4 - Padding.Top);
            }
            SmoothingMode oldMode = g.SmoothingMode;
            // The previous smoothing mode is restored at the end of OnPaint, after the rounded
            // frame and glyphs are drawn.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // 搜索框的白底圆角框。
            Rectangle box = new Rectangle(tb_word.Left - 4, RowTop, tb_word.Width + 7, ButtonHeight);
            // The frame starts 4 pixels left of tb_word and is 7 wider, so the borderless text box
            // sits inside a rounded box as high as the buttons and on the same row.
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(box, 6, RoundStyle.All, true))
            using (Pen pen = new Pen(_colorTable.Border))
            {
                g.FillPath(SystemBrushes.Window, path);
                g.DrawPath(pen, path);
            }
            for (RowButton b = RowButton.ShowNewWord; b <= RowButton.Configure; b++)
            {
                Rectangle rect = GetButtonRect(b);
                // Buttons outside the repaint area are skipped, so a single-button Invalidate
                // redraws only that button.
                if (!rect.IsEmpty && rect.IntersectsWith(e.ClipRectangle))
                {
                    PaintButton(g, b, rect);
                }
            }
            g.SmoothingMode = oldMode;
        }

        private void PaintButton(Graphics g, RowButton button, Rectangle rect)
        {
            bool enabled = IsEnabled(button);
            // A disabled button never shows hover or pressed fill, and pressed takes precedence
            // over hover for the colour.
            if (enabled && (button == _pressedButton || button == _hotButton))
            {
                // The menu button is rounded only at the bottom since it hangs from the form's top
                // edge.
                using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, 6, button == RowButton.Configure ? RoundStyle.Bottom : RoundStyle.All, true))
                using (SolidBrush brush = new SolidBrush(button == _pressedButton ? _colorTable.ControlBoxPressed : _colorTable.ControlBoxHover))
                {
                    g.FillPath(brush, path);
                }
            }
            // Glyphs are drawn around the rectangle's centre; a 20×20 button at (509, 23) has its
            // centre at (519, 33).
            int cx = rect.X + rect.Width / 2, cy = rect.Y + rect.Height / 2;
            // Disabled glyphs are white at alpha 110 of 255, so they look dimmed on the band.
            Color color = enabled ? Color.White : Color.FromArgb(110, Color.White);
            using (Pen pen = new Pen(color, 2f))
            using (SolidBrush brush = new SolidBrush(color))
            {
                switch (button)
                {
                    case RowButton.ShowNewWord:
                        // 一个面板，左边一栏是目录。
                        g.DrawRectangle(pen, cx - 6, cy - 5, 12, 10);
                        g.FillRectangle(brush, cx - 6, cy - 5, 5, 10);
                        break;
                    case RowButton.LastPage:
                        g.FillPolygon(brush, new Point[] { new Point(cx - 5, cy), new Point(cx + 3, cy - 6), new Point(cx + 3, cy + 6) });
                        break;
                    case RowButton.NextPage:
                        g.FillPolygon(brush, new Point[] { new Point(cx + 5, cy), new Point(cx - 3, cy - 6), new Point(cx - 3, cy + 6) });
                        break;
                    case RowButton.Search:
                        g.DrawEllipse(pen, cx - 6, cy - 6, 8, 8);
                        g.DrawLine(pen, cx + 1, cy + 1, cx + 5, cy + 5);
                        break;
                    case RowButton.SearchStyle:
                        g.FillPolygon(brush, new Point[] { new Point(cx - 5, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 4) });
                        break;
                    case RowButton.Configure:
                        g.DrawLine(pen, cx - 6, cy - 4, cx + 6, cy - 4);
                        g.DrawLine(pen, cx - 6, cy, cx + 6, cy);
                        g.DrawLine(pen, cx - 6, cy + 4, cx + 6, cy + 4);
                        break;
                }
            }
        }
    }
}
