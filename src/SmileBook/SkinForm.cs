/*
 * Declares the control-box kinds and states, the corner rounding styles, and SkinForm, a
 * borderless form that draws its own caption, border and control boxes and handles the mouse
 * itself. A left press records the cursor's screen point and the form bounds, then picks one of
 * three actions: press a box, move the form, or resize it from an edge. Each mouse move applies
 * the cursor offset to those stored bounds. Mouse up ends the drag and runs a box's action only
 * when the release lands on the box that is still pressed. OnPaint draws background, caption,
 * boxes and border in that order, and OnSizeChanged clips the corners with a rounded Region.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 表示控制栏上控制盒的风格。
    /// </summary>
    public enum ControlBoxStyle
    {
        /// <summary>
        /// 无。
        /// </summary>
        None,

        /// <summary>
        /// 最小化按钮。
        /// </summary>
        Minimize,

        /// <summary>
        /// 最大化按钮(包括正常大小按钮)。
        /// </summary>
        Maximize,

        /// <summary>
        /// 关闭按钮。
        /// </summary>
        Close
    }

    /// <summary>
    /// 控制盒的状态。
    /// </summary>
    public enum ControlBoxState
    {
        /// <summary>
        /// 无任何操作。
        /// </summary>
        Normal,

        /// <summary>
        /// 鼠标划过。
        /// </summary>
        Hover,

        /// <summary>
        /// 鼠标按下。
        /// </summary>
        Pressed,

        /// <summary>
        /// 鼠标按下后移出ControlBox。
        /// </summary>
        PressedLeave
    }

    /// <summary>
    /// 表示用于控制如何绘制窗体圆角的风格。
    /// </summary>
    public enum RoundStyle
    {
        /// <summary>
        /// 无，正常的矩形。
        /// </summary>
        None,

        /// <summary>
        /// 外部圆角矩形。
        /// </summary>
        All,

        /// <summary>
        /// 左圆角矩形。
        /// </summary>
        Left,

        /// <summary>
        /// 右圆角矩形。
        /// </summary>
        Right,

        /// <summary>
        /// 上圆角矩形。
        /// </summary>
        Top,

        /// <summary>
        /// 下圆角矩形。
        /// </summary>
        Bottom,

        /// <summary>
        /// 左下圆角矩形。
        /// </summary>
        BottomLeft,

        /// <summary>
        /// 右下圆角矩形。
        /// </summary>
        BottomRight
    }

    /// <summary>
    /// 程序自绘的对话框窗体：无系统边框，自己绘制标题栏、边界和控制盒，
    /// 拖动标题栏移动，拖动边缘改变大小（CanResize 为 false 时不能），控制盒最小化、最大化/还原、关闭。
    /// 客户区留出标题栏（24）和边界（3），停靠的控件从 (3, 24) 开始。
    /// </summary>
    public class SkinForm : Form
    {
        /// <summary>
        /// Height of the caption band. It is also Padding.Top, so docked controls start below it,
        /// and it is the zone where dragging moves the form and a double-click toggles maximize.
        /// </summary>
        private const int CaptionHeight = 24;
        /// <summary>
        /// Width of the resize strip on each edge; it is also the left, right and bottom Padding.
        /// </summary>
        private const int BorderWidth = 3;
        /// <summary>
        /// Arc box size for the outer outline and the Region; also the gap between the close box
        /// and the right edge, and the caption text's left indent.
        /// </summary>
        private const int Radius = 8;
        /// <summary>
        /// Size of the minimize and maximize boxes; the close box is 11 px wider.
        /// </summary>
        private static readonly Size MinBoxSize = new Size(28, 20);
        private static readonly Size CloseBoxSize = new Size(39, 20);

        /// <summary>
        /// Read on every paint to choose the fill, text and border colors.
        /// </summary>
        private SkinFormColorTable _colorTable = new SkinFormColorTable();
        /// <summary>
        /// The setter repaints only the caption band.
        /// </summary>
        private Font _captionFont = SystemFonts.CaptionFont;
        private bool _canResize = true;
        /// <summary>
        /// Set by OnActivated and cleared by OnDeactivate; picks the active or inactive caption and
        /// box colors.
        /// </summary>
        private bool _active;

        // 当前悬停或按下的控制盒及其状态，同一时刻只有一个。
        private ControlBoxStyle _hotBox = ControlBoxStyle.None;
        /// <summary>
        /// With _hotBox None the state stays Normal, and at most one box is drawn in a non-Normal
        /// state.
        /// </summary>
        private ControlBoxState _hotBoxState = ControlBoxState.Normal;

        // 拖动标题栏或边缘时按下点的屏幕坐标和当时的窗体范围。
        private bool _moving;
        /// <summary>
        /// Edges being dragged, set on mouse down and cleared on mouse up; None means no resize is
        /// under way.
        /// </summary>
        private AnchorStyles _sizingEdges = AnchorStyles.None;
        /// <summary>
        /// Offsets are measured in screen coordinates from this fixed start, because client
        /// coordinates shift as the form moves under the cursor.
        /// </summary>
        private Point _mouseDownScreen;
        /// <summary>
        /// Each move is applied to these starting bounds and not to the current ones, so the steps
        /// do not add up.
        /// </summary>
        private Rectangle _mouseDownBounds;

        public SkinForm()
        {
            // All drawing is done in OnPaint into a double buffer; ResizeRedraw repaints the whole
            // form on resize, which is needed because the boxes and caption text depend on Width.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Removes the system caption and frame; the code below draws them instead.
            FormBorderStyle = FormBorderStyle.None;
            // Keeps docked controls out of the caption and border bands, and shrinks
            // DisplayRectangle, which the background render fills with BackColor.
            Padding = new Padding(BorderWidth, CaptionHeight, BorderWidth, BorderWidth);
        }

        /// <summary>
        /// ShowIcon 为 false 时 Form 加上 WS_EX_DLGMODALFRAME，Mono 会为它在四周算出 3 像素的系统边框；
        /// 本窗体的边框由自己绘制，去掉这个样式。
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_DLGMODALFRAME = 0x1;
                CreateParams cp = base.CreateParams;
                // Clears bit 0x1 from the extended style and leaves every other flag as the base
                // class set it.
                cp.ExStyle &= ~WS_EX_DLGMODALFRAME;
                return cp;
            }
        }

        /// <summary>
        /// 是否可以拖动边缘改变窗体大小。
        /// </summary>
        [DefaultValue(true)]
        public bool CanResize
        {
            // Only EdgesAt reads this; false makes it return None, so there is no resize cursor
            // and no resize drag.
            get { return _canResize; }
            set { _canResize = value; }
        }

        /// <summary>
        /// 标题栏文字的字体。
        /// </summary>
        public Font CaptionFont
        {
            get { return _captionFont; }
            set
            {
                _captionFont = value;
                Invalidate(CaptionRect);
            }
        }

        private Rectangle CaptionRect
        {
            // Spans the full width from the top, so it covers the control boxes as well.
            get { return new Rectangle(0, 0, Width, CaptionHeight); }
        }

        /// <summary>
        /// 控制盒的位置：关闭键在右上角，最大化键、最小化键依次在其左边；不显示的控制盒返回 Rectangle.Empty。
        /// </summary>
        private Rectangle GetControlBoxRect(ControlBoxStyle style)
        {
            // With ControlBox false every box is Empty, so ControlBoxAt finds none and OnPaint
            // draws none.
            if (!ControlBox || style == ControlBoxStyle.None)
            {
                return Rectangle.Empty;
            }
            // The close box ends Radius px inside the right edge; at Width 400 it starts at x
            // 400-8-39 = 353.
            Rectangle close = new Rectangle(new Point(Width - Radius - CloseBoxSize.Width, 0), CloseBoxSize);
            if (style == ControlBoxStyle.Close)
            {
                return close;
            }
            // The maximize box sits just left of the close box, at x 325 when Width is 400.
            Rectangle max = MaximizeBox ? new Rectangle(new Point(close.Left - MinBoxSize.Width, 0), MinBoxSize) : Rectangle.Empty;
            if (style == ControlBoxStyle.Maximize)
            {
                return max;
            }
            // The minimize box sits left of the maximize box, or left of the close box when
            // MaximizeBox is false: x 297 with both boxes and x 325 without maximize, at Width
            // 400.
            return MinimizeBox ? new Rectangle(new Point((MaximizeBox ? max.Left : close.Left) - MinBoxSize.Width, 0), MinBoxSize) : Rectangle.Empty;
        }

        /// <summary>
        /// 最左边一个控制盒的左边位置，没有控制盒时是窗体宽度。
        /// </summary>
        protected int ControlBoxLeft
        {
            get
            {
                // Picks the leftmost box that exists; with all three boxes at Width 400 this is
                // 297.
                return ControlBox ? GetControlBoxRect(MinimizeBox ? ControlBoxStyle.Minimize : MaximizeBox ? ControlBoxStyle.Maximize : ControlBoxStyle.Close).Left : Width;
            }
        }

        /// <summary>
        /// 标题文字可以写到的右边位置：控制盒的左边，派生的窗体在标题栏上另有按钮时更靠左。
        /// </summary>
        protected virtual int CaptionTextRight
        {
            // Sets both the caption text's right limit and, through OnMouseMove, the minimum width
            // while resizing; an override that returns a smaller value reserves more space.
            get { return ControlBoxLeft; }
        }

        private ControlBoxStyle ControlBoxAt(Point p)
        {
            // The boxes do not overlap, so the order only decides which box is tested first; the
            // first hit is returned.
            foreach (ControlBoxStyle style in new ControlBoxStyle[] { ControlBoxStyle.Close, ControlBoxStyle.Maximize, ControlBoxStyle.Minimize })
            {
                if (GetControlBoxRect(style).Contains(p))
                {
                    return style;
                }
            }
            return ControlBoxStyle.None;
        }

        /// <summary>
        /// 鼠标所在的可拖动边缘（角上是两条边），不能改变大小时为 None。
        /// </summary>
        private AnchorStyles EdgesAt(Point p)
        {
            AnchorStyles edges = AnchorStyles.None;
            // A maximized or minimized form never reports an edge, so it cannot be resized.
            if (!_canResize || WindowState != FormWindowState.Normal)
            {
                return edges;
            }
            // Within 11 px of a corner, a point in the 3 px strip of one side also counts for the
            // side next to it.
            int corner = Radius + BorderWidth;
            bool nearLeft = p.X < corner, nearRight = p.X >= Width - corner;
            bool nearTop = p.Y < corner, nearBottom = p.Y >= Height - corner;
            // For example, (8, 1) is within 11 px of the left and within 3 px of the top, so it
            // gives Left|Top and the diagonal cursor reaches along the edge.
            if (p.X < BorderWidth || (nearLeft && (p.Y < BorderWidth || p.Y >= Height - BorderWidth)))
                edges |= AnchorStyles.Left;
            if (p.X >= Width - BorderWidth || (nearRight && (p.Y < BorderWidth || p.Y >= Height - BorderWidth)))
                edges |= AnchorStyles.Right;
            if (p.Y < BorderWidth || (nearTop && (p.X < BorderWidth || p.X >= Width - BorderWidth)))
                edges |= AnchorStyles.Top;
            if (p.Y >= Height - BorderWidth || (nearBottom && (p.X < BorderWidth || p.X >= Width - BorderWidth)))
                edges |= AnchorStyles.Bottom;
            return edges;
        }

        private static Cursor CursorFor(AnchorStyles edges)
        {
            // Any combination not listed, including None, gets the default cursor.
            switch (edges)
            {
                case AnchorStyles.Left:
                case AnchorStyles.Right: return Cursors.SizeWE;
                case AnchorStyles.Top:
                case AnchorStyles.Bottom: return Cursors.SizeNS;
                case AnchorStyles.Top | AnchorStyles.Left:
                case AnchorStyles.Bottom | AnchorStyles.Right: return Cursors.SizeNWSE;
                case AnchorStyles.Top | AnchorStyles.Right:
                case AnchorStyles.Bottom | AnchorStyles.Left: return Cursors.SizeNESW;
                default: return Cursors.Default;
            }
        }

        private void SetHotBox(ControlBoxStyle style, ControlBoxState state)
        {
            // An unchanged box and state cause no repaint, which keeps mouse moves cheap.
            if (style != _hotBox || state != _hotBoxState)
            {
                // The old box is invalidated before the fields change and the new one after, so
                // both repaint with their new states.
                Invalidate(GetControlBoxRect(_hotBox));
                _hotBox = style;
                _hotBoxState = state;
                Invalidate(GetControlBoxRect(_hotBox));
            }
        }

        // 无边框窗体的客户区原点就是窗体左上角，所以屏幕坐标由 Location 加上鼠标位置得到。
        private Point ToScreen(Point p)
        {
            return new Point(Left + p.X, Top + p.Y);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button presses a box or starts a move or resize.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            ControlBoxStyle box = ControlBoxAt(e.Location);
            if (box != ControlBoxStyle.None)
            {
                // A box press records no drag start; _moving and _sizingEdges keep the values
                // cleared on the last mouse up, so later moves only update the box state.
                SetHotBox(box, ControlBoxState.Pressed);
                return;
            }
            _mouseDownScreen = ToScreen(e.Location);
            // Stored on every left press, even when neither moving nor resizing follows.
            _mouseDownBounds = Bounds;
            _sizingEdges = EdgesAt(e.Location);
            // Moving needs no edge under the cursor, a point in the caption, and a Normal window,
            // so the top strip resizes and a maximized form cannot be dragged.
            _moving = _sizingEdges == AnchorStyles.None && e.Y < CaptionHeight && WindowState == FormWindowState.Normal;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Computed on every move, but the offset is used only while moving or resizing.
            Point screen = ToScreen(e.Location);
            int dx = screen.X - _mouseDownScreen.X, dy = screen.Y - _mouseDownScreen.Y;
            if (_moving)
            {
                // Pressed at screen (500,300) with the form at (400,280), and the cursor now at
                // (520,310): the form moves to (420,290).
                Location = new Point(_mouseDownBounds.X + dx, _mouseDownBounds.Y + dy);
            }
            else if (_sizingEdges != AnchorStyles.None)
            {
                Rectangle r = _mouseDownBounds;
                // 至少留得下控制盒和一段标题。
                int minWidth = Math.Max(MinimumSize.Width, Width - CaptionTextRight + 2 * Radius + 60);
                // Padding.Vertical is 24+3 = 27, so the height never drops below 47 or
                // MinimumSize.Height.
                int minHeight = Math.Max(MinimumSize.Height, Padding.Vertical + 20);
                // Left is checked before Right; dragging the left edge right by 30 makes the width
                // 30 smaller.
                int width = r.Width + ((_sizingEdges & AnchorStyles.Left) != 0 ? -dx : (_sizingEdges & AnchorStyles.Right) != 0 ? dx : 0);
                int height = r.Height + ((_sizingEdges & AnchorStyles.Top) != 0 ? -dy : (_sizingEdges & AnchorStyles.Bottom) != 0 ? dy : 0);
                width = Math.Max(width, minWidth);
                height = Math.Max(height, minHeight);
                // 拖左边或上边时对边不动。
                int x = (_sizingEdges & AnchorStyles.Left) != 0 ? r.Right - width : r.X;
                int y = (_sizingEdges & AnchorStyles.Top) != 0 ? r.Bottom - height : r.Y;
                Bounds = new Rectangle(x, y, width, height);
            }
            else if (_hotBoxState == ControlBoxState.Pressed || _hotBoxState == ControlBoxState.PressedLeave)
            {
                // While a box is held, leaving it shows PressedLeave and coming back shows
                // Pressed; other boxes get no hover meanwhile.
                SetHotBox(_hotBox, GetControlBoxRect(_hotBox).Contains(e.Location) ? ControlBoxState.Pressed : ControlBoxState.PressedLeave);
            }
            else
            {
                ControlBoxStyle box = ControlBoxAt(e.Location);
                SetHotBox(box, box == ControlBoxStyle.None ? ControlBoxState.Normal : ControlBoxState.Hover);
                // The cursor is updated only in this branch, so it keeps its shape during a drag.
                Cursor = CursorFor(EdgesAt(e.Location));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _moving = false;
            _sizingEdges = AnchorStyles.None;
            // Read before SetHotBox overwrites the state; a box left in PressedLeave counts as not
            // pressed.
            ControlBoxStyle pressed = _hotBoxState == ControlBoxState.Pressed ? _hotBox : ControlBoxStyle.None;
            ControlBoxStyle box = ControlBoxAt(e.Location);
            SetHotBox(box, box == ControlBoxStyle.None ? ControlBoxState.Normal : ControlBoxState.Hover);
            // The action runs only when the release lands on the same box that was pressed;
            // releasing anywhere else cancels it.
            if (pressed != ControlBoxStyle.None && pressed == box)
            {
                switch (pressed)
                {
                    case ControlBoxStyle.Minimize:
                        WindowState = FormWindowState.Minimized;
                        break;
                    case ControlBoxStyle.Maximize:
                        ToggleMaximize();
                        break;
                    case ControlBoxStyle.Close:
                        Close();
                        break;
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Acts only on a left double-click inside the caption band, outside every box, and
            // only when MaximizeBox is true.
            if (e.Button == MouseButtons.Left && e.Y < CaptionHeight && MaximizeBox && ControlBoxAt(e.Location) == ControlBoxStyle.None)
            {
                ToggleMaximize();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Only a hover highlight is cleared; a pressed box keeps its state until mouse up.
            if (_hotBoxState == ControlBoxState.Hover)
            {
                SetHotBox(ControlBoxStyle.None, ControlBoxState.Normal);
            }
            Cursor = Cursors.Default;
        }

        private void ToggleMaximize()
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
            }
            else
            {
                // 无边框窗体最大化时不盖住任务栏。
                MaximizedBounds = Screen.FromControl(this).WorkingArea;
                // MaximizedBounds is assigned before the state changes, so the maximize uses the
                // working area of the screen that holds the form.
                WindowState = FormWindowState.Maximized;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            _active = true;
            // The whole form is invalidated because the caption and box colors depend on _active.
            Invalidate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            _active = false;
            Invalidate();
        }

        /// <summary>
        /// Runs on every size change, including maximize and restore, so the Region always fits the
        /// current size; correction is false so the clip reaches the full width and height.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // 圆角外框：最大化时是普通矩形。
            Region = WindowState == FormWindowState.Maximized ? null :
                new Region(GraphicsPathHelper.CreatePath(new Rectangle(Point.Empty, Size), Radius, RoundStyle.All, false));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle all = new Rectangle(Point.Empty, Size);
            // Order matters: the background first, the caption over the top band, the boxes over
            // the caption, the border last over everything; base.OnPaint runs after all of them.
            OnRenderSkinFormBackground(new SkinFormBackgroundRenderEventArgs(g, all));
            OnRenderSkinFormCaption(new SkinFormCaptionRenderEventArgs(g, CaptionRect, _active));
            foreach (ControlBoxStyle style in new ControlBoxStyle[] { ControlBoxStyle.Minimize, ControlBoxStyle.Maximize, ControlBoxStyle.Close })
            {
                Rectangle rect = GetControlBoxRect(style);
                if (!rect.IsEmpty)
                {
                    // Only the hot box gets its stored state; every other box is drawn Normal.
                    OnRenderSkinFormControlBox(new SkinFormControlBoxRenderEventArgs(g, rect, _active, style,
                        style == _hotBox ? _hotBoxState : ControlBoxState.Normal));
                }
            }
            OnRenderSkinFormBorder(new SkinFormBorderRenderEventArgs(g, all, _active));
            base.OnPaint(e);
        }

        /// <summary>
        /// 边框和标题栏区域是底色 Back，客户区（DisplayRectangle）是窗体的 BackColor。
        /// </summary>
        private void OnRenderSkinFormBackground(SkinFormBackgroundRenderEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(_colorTable.Back))
            {
                // ClipRectangle here is the whole form as built in OnPaint, not the invalidated
                // area.
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
            }
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                // DisplayRectangle excludes Padding, so the caption and border bands keep the Back
                // color.
                e.Graphics.FillRectangle(brush, DisplayRectangle);
            }
        }

        /// <summary>
        /// 标题栏从活动（或非活动）色渐变到底色，左边是标题文字。
        /// </summary>
        private void OnRenderSkinFormCaption(SkinFormCaptionRenderEventArgs e)
        {
            Rectangle rect = e.ClipRectangle;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect,
                e.Active ? _colorTable.CaptionActive : _colorTable.CaptionDeactive, _colorTable.Back, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            // The text runs from Radius px in to CaptionTextRight, which is 289 px wide when that
            // is 297; Max(0, …) keeps the width from going negative on a very narrow form.
            Rectangle textRect = new Rectangle(rect.X + Radius, rect.Y, Math.Max(0, CaptionTextRight - rect.X - Radius), rect.Height);
            TextRenderer.DrawText(e.Graphics, Text, _captionFont, textRect, _colorTable.CaptionText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// 控制盒：按状态取底色（关闭键悬停、按下时为红色），再画半透明内边界和白色的图形。
        /// </summary>
        private void OnRenderSkinFormControlBox(SkinFormControlBoxRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = e.ClipRectangle;
            bool close = e.ControlBoxStyle == ControlBoxStyle.Close;
            Color back;
            switch (e.ControlBoxState)
            {
                case ControlBoxState.Hover:
                // A box pressed and then left is drawn like a hovered one.
                case ControlBoxState.PressedLeave:
                    back = close ? _colorTable.ControlCloseBoxHover : _colorTable.ControlBoxHover;
                    break;
                case ControlBoxState.Pressed:
                    back = close ? _colorTable.ControlCloseBoxPressed : _colorTable.ControlBoxPressed;
                    break;
                default:
                    back = e.Active ? _colorTable.ControlBoxActive : _colorTable.ControlBoxDeactive;
                    break;
            }
            // 最左边的控制盒圆左下角，关闭键圆右下角。
            bool first = rect.Left == ControlBoxLeft;
            // Three boxes give Minimize BottomLeft, Maximize None and Close BottomRight; a lone
            // close box is both first and close, so it gets Bottom.
            RoundStyle round = first && close ? RoundStyle.Bottom : first ? RoundStyle.BottomLeft : close ? RoundStyle.BottomRight : RoundStyle.None;
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The arc box is 6 and correction is on, so the fill stays inside the box's own
            // pixels.
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, 6, round, true))
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillPath(brush, path);
            }
            // The inner outline is inset one pixel on each side and uses the same rounding.
            Rectangle inner = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(inner, 6, round, true))
            using (Pen pen = new Pen(_colorTable.ControlBoxInnerBorder))
            {
                g.DrawPath(pen, path);
            }
            g.SmoothingMode = oldMode;

            // The glyph center uses integer division, so an even size puts it just right of and
            // below the true middle.
            int cx = rect.X + rect.Width / 2, cy = rect.Y + rect.Height / 2;
            using (Pen pen = new Pen(Color.White, 2f))
            {
                switch (e.ControlBoxStyle)
                {
                    case ControlBoxStyle.Minimize:
                        g.DrawLine(pen, cx - 5, cy + 4, cx + 5, cy + 4);
                        break;
                    case ControlBoxStyle.Maximize:
                        // When maximized, two overlapping squares are drawn: the back one first,
                        // then the front area is filled with the box color to hide the back
                        // outline under it.
                        if (WindowState == FormWindowState.Maximized)
                        {
                            g.DrawRectangle(Pens.White, cx - 2, cy - 6, 8, 7);
                            g.FillRectangle(Brushes.White, cx - 2, cy - 6, 8, 2);
                            using (SolidBrush brush = new SolidBrush(back))
                            {
                                // DrawRectangle covers width+1 by height+1 pixels, so this 9x8
                                // fill hides the full 8x7 outline area of the front square.
                                g.FillRectangle(brush, cx - 6, cy - 2, 9, 8);
                            }
                            g.DrawRectangle(Pens.White, cx - 6, cy - 2, 8, 7);
                            g.FillRectangle(Brushes.White, cx - 6, cy - 2, 8, 2);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.White, cx - 5, cy - 5, 10, 9);
                            g.FillRectangle(Brushes.White, cx - 5, cy - 5, 10, 2);
                        }
                        break;
                    case ControlBoxStyle.Close:
                        // Anti-aliasing is switched on only for the two diagonals of the cross and
                        // then restored.
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.DrawLine(pen, cx - 4, cy - 4, cx + 4, cy + 4);
                        g.DrawLine(pen, cx - 4, cy + 4, cx + 4, cy - 4);
                        g.SmoothingMode = oldMode;
                        break;
                }
            }
        }

        /// <summary>
        /// 外边界沿 GraphicsPathHelper 的圆角路径，内边界在其内一像素。
        /// </summary>
        private void OnRenderSkinFormBorder(SkinFormBorderRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = e.ClipRectangle;
            // A maximized form has no Region, so its border is drawn as a plain rectangle.
            RoundStyle round = WindowState == FormWindowState.Maximized ? RoundStyle.None : RoundStyle.All;
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Correction keeps the outline on the last pixel row and column inside the form, not
            // one past them.
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, Radius, round, true))
            using (Pen pen = new Pen(_colorTable.Border))
            {
                g.DrawPath(pen, path);
            }
            // The inner border uses the same rounding, one pixel inside the outer one.
            Rectangle inner = new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 2);
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(inner, Radius, round, true))
            using (Pen pen = new Pen(_colorTable.InnerBorder))
            {
                g.DrawPath(pen, path);
            }
            g.SmoothingMode = oldMode;
        }
    }
}
