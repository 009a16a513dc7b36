using System.Drawing;

namespace SmileBook
{
    /// <summary>
    /// 提供一组SkinForm控件的颜色值。
    /// </summary>
    public class SkinFormColorTable
    {
        /// <summary>
        ///                 默认活动状态的控制栏颜色
        /// </summary>
        private static readonly Color _captionActive = Color.FromArgb(75, 188, 254);

        /// <summary>
        ///                 默认非活动状态的控制栏颜色
        /// </summary>
        private static readonly Color _captionDeactive = Color.FromArgb(131, 209, 255);

        /// <summary>
        ///                 默认控制栏上文本的颜色
        /// </summary>
        private static readonly Color _captionText = Color.FromArgb(233, 233, 233);

        /// <summary>
        ///                 默认边界颜色
        /// </summary>
        private static readonly Color _border = Color.FromArgb(88, 88, 88);

        /// <summary>
        ///                 默认内边界颜色
        /// </summary>
        private static readonly Color _innerBorder = Color.FromArgb(255, 132, 182, 242);

        /// <summary>
        ///                 默认内背景颜色
        /// </summary>
        private static readonly Color _back = Color.FromArgb(75, 145, 231);

        /// <summary>
        ///             默认的控制控件状态的 活动 颜色
        /// </summary>
        private static readonly Color _controlBoxActive = Color.FromArgb(51, 153, 204);

        /// <summary>
        ///             默认的控制控件状态的 非活动 颜色
        /// </summary>
        private static readonly Color _controlBoxDeactive = Color.FromArgb(88, 172, 218);

        /// <summary>
        ///                 默认的控制控件状态的 鼠标悬浮 颜色
        /// </summary>
        private static readonly Color _controlBoxHover = Color.FromArgb(37, 114, 151);

        /// <summary>
        ///                 默认的控制控件状态的 鼠标按下 颜色
        /// </summary>
        private static readonly Color _controlBoxPressed = Color.FromArgb(27, 84, 111);

        /// <summary>
        ///                 默认关闭键的 鼠标悬浮 颜色
        /// </summary>
        private static readonly Color _controlCloseBoxHover = Color.FromArgb(213, 66, 22);

        /// <summary>
        ///                 默认关闭键的 鼠标按下 颜色
        /// </summary>
        private static readonly Color _controlCloseBoxPressed = Color.FromArgb(171, 53, 17);

        /// <summary>
        ///                 默认的控制控件的 内边界 颜色
        /// </summary>
        private static readonly Color _controlBoxInnerBorder = Color.FromArgb(128, 250, 250, 250);

        /// <summary>
        ///                 获取活动状态的控制栏的颜色
        /// </summary>
        public virtual Color CaptionActive
        {
            // Each getter returns a shared static readonly default. The properties are virtual, so
            // a subclass can supply another palette by overriding them without touching these
            // fields.
            get
            {
                return _captionActive;
            }
        }

        /// <summary>
        ///                 获取非活动状态的控制栏的颜色
        /// </summary>
        public virtual Color CaptionDeactive
        {
            get
            {
                // The inactive caption (131,209,255) is a lighter tone of the active one
                // (75,188,254).
                return _captionDeactive;
            }
        }

        /// <summary>
        ///                 获取控制栏上文本的颜色
        /// </summary> 
        public virtual Color CaptionText
        {
            get
            {
                // Caption text is near-white (233,233,233) so it reads against both caption blues.
                return _captionText;
            }
        }

        /// <summary>
        ///                 获取边界颜色
        /// </summary>
        public virtual Color Border
        {
            get
            {
                return _border;
            }
        }

        /// <summary>
        ///                 获取内边界颜色
        /// </summary>
        public virtual Color InnerBorder
        {
            get
            {
                // An explicit alpha of 255 is fully opaque, the same as the three-argument form
                // used by the other colours.
                return _innerBorder;
            }
        }

        /// <summary>
        ///                 获取内背景
        /// </summary>
        public virtual Color Back
        {
            get
            {
                return _back;
            }
        }

        /// <summary>
        ///                 获取窗体上控制控件状态的 活动 颜色
        /// </summary>
        public virtual Color ControlBoxActive
        {
            get
            {
                return _controlBoxActive;
            }
        }

        /// <summary>
        ///                 获取窗体上控制控件状态的 非活动 颜色
        /// </summary>
        public virtual Color ControlBoxDeactive
        {
            get
            {
                return _controlBoxDeactive;
            }
        }

        /// <summary>
        ///                 获取窗体上控制控件状态的 鼠标悬浮 颜色
        /// </summary>
        public virtual Color ControlBoxHover
        {
            get
            {
                // Button shades darken step by step: normal active (51,153,204), hover
                // (37,114,151), pressed (27,84,111). Each step lowers all three channels.
                return _controlBoxHover;
            }
        }

        /// <summary>
        ///                 获取窗体上控制控件状态的 鼠标按下 颜色
        /// </summary>
        public virtual Color ControlBoxPressed
        {
            get
            {
                return _controlBoxPressed;
            }
        }

        /// <summary>
        ///                 获取关闭键的 鼠标悬浮 颜色
        /// </summary>
        public virtual Color ControlCloseBoxHover
        {
            get
            {
                // The close button switches to red-orange (213,66,22) on hover and a darker
                // (171,53,17) when pressed, instead of the blues used by the other buttons.
                return _controlCloseBoxHover;
            }
        }

        /// <summary>
        ///                 获取关闭键的 鼠标按下 颜色
        /// </summary>
        public virtual Color ControlCloseBoxPressed
        {
            get
            {
                return _controlCloseBoxPressed;
            }
        }

        /// <summary>
        ///                 获取窗体上控制控件状态的 内边界 颜色
        /// </summary>
        public virtual Color ControlBoxInnerBorder
        {
            get
            {
                // Alpha 128 makes the button's inner border about half transparent, so it blends
                // with the fill beneath it.
                return _controlBoxInnerBorder;
            }
        }
    }
}
