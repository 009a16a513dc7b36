/*
 * Declares handler delegates for the four parts of SkinForm's painting and PaintEventArgs types
 * that carry what each part needs. Each args type holds the Graphics and the rectangle to paint,
 * given as ClipRectangle. The border args add an Active flag, and the caption and control-box args
 * inherit it from them. The control-box args also carry the box's style and state. SkinForm's
 * OnPaint builds one args object per part and passes it to its private render methods.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SmileBook
{
    /// <summary>
    /// 当窗体背景被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormBackgroundRenderEventHandler(object sender, SkinFormBackgroundRenderEventArgs e);

    /// <summary>
    /// 当边界被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormBorderRenderEventHandler(object sender, SkinFormBorderRenderEventArgs e);

    /// <summary>
    /// 当标题栏被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormCaptionRenderEventHandler(object sender, SkinFormCaptionRenderEventArgs e);

    /// <summary>
    /// 当控制控件被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormControlBoxRenderEventHandler(object sender, SkinFormControlBoxRenderEventArgs e);

    /// <summary>
    /// 绘制窗体背景时的参数：ClipRectangle 是整个窗体。
    /// </summary>
    public class SkinFormBackgroundRenderEventArgs : PaintEventArgs
    {
        /// <summary>
        /// Passes the Graphics and rectangle straight to PaintEventArgs; SkinForm passes the whole
        /// form's rectangle here.
        /// </summary>
        public SkinFormBackgroundRenderEventArgs(Graphics g, Rectangle clipRect)
            : base(g, clipRect)
        {
        }
    }

    /// <summary>
    /// 绘制边界时的参数：ClipRectangle 是整个窗体。
    /// </summary>
    public class SkinFormBorderRenderEventArgs : PaintEventArgs
    {
        /// <summary>
        /// Fixed at construction and only readable afterwards.
        /// </summary>
        private bool _active;

        public SkinFormBorderRenderEventArgs(Graphics g, Rectangle clipRect, bool active)
            : base(g, clipRect)
        {
            _active = active;
        }

        /// <summary>
        /// 窗体是否处于活动状态。
        /// </summary>
        public bool Active
        {
            get { return _active; }
        }
    }

    /// <summary>
    /// 绘制标题栏时的参数：ClipRectangle 是标题栏。
    /// </summary>
    public class SkinFormCaptionRenderEventArgs : SkinFormBorderRenderEventArgs
    {
        /// <summary>
        /// Adds nothing to the border args; SkinForm passes the caption band as the rectangle.
        /// </summary>
        public SkinFormCaptionRenderEventArgs(Graphics g, Rectangle clipRect, bool active)
            : base(g, clipRect, active)
        {
        }
    }

    /// <summary>
    /// 绘制控制盒时的参数：ClipRectangle 是该控制盒。
    /// </summary>
    public class SkinFormControlBoxRenderEventArgs : SkinFormBorderRenderEventArgs
    {
        private ControlBoxStyle _controlBoxStyle;
        private ControlBoxState _controlBoxState;

        /// <summary>
        /// Style and state are fixed here; SkinForm passes Normal for every box except the hot one.
        /// </summary>
        public SkinFormControlBoxRenderEventArgs(Graphics g, Rectangle clipRect, bool active, ControlBoxStyle controlBoxStyle, ControlBoxState controlBoxState)
            : base(g, clipRect, active)
        {
            _controlBoxStyle = controlBoxStyle;
            _controlBoxState = controlBoxState;
        }

        public ControlBoxStyle ControlBoxStyle
        {
            get { return _controlBoxStyle; }
        }

        public ControlBoxState ControlBoxState
        {
            get { return _controlBoxState; }
        }
    }
}
