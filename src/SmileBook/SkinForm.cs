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
}
