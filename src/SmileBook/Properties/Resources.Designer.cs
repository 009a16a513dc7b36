namespace SmileBook.Properties {
    using System;

    /// <summary>
    /// The program's images and cursors, read from Properties/Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SmileBook.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap AlignCenter {
            get {
                object obj = ResourceManager.GetObject("AlignCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AlignJustifyWithMixedLanguages {
            get {
                object obj = ResourceManager.GetObject("AlignJustifyWithMixedLanguages", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AlignLeft {
            get {
                object obj = ResourceManager.GetObject("AlignLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AlignRight {
            get {
                object obj = ResourceManager.GetObject("AlignRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Bold {
            get {
                object obj = ResourceManager.GetObject("Bold", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BulletListDefault {
            get {
                object obj = ResourceManager.GetObject("BulletListDefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Clear {
            get {
                object obj = ResourceManager.GetObject("Clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ClearFormatting {
            get {
                object obj = ResourceManager.GetObject("ClearFormatting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ContextMenu {
            get {
                object obj = ResourceManager.GetObject("ContextMenu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ControlLineThicknessGallery {
            get {
                object obj = ResourceManager.GetObject("ControlLineThicknessGallery", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] CursorArrow {
            get {
                object obj = ResourceManager.GetObject("CursorArrow", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] CursorElillpse {
            get {
                object obj = ResourceManager.GetObject("CursorElillpse", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] CursorEraser {
            get {
                object obj = ResourceManager.GetObject("CursorEraser", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] CursorPen {
            get {
                object obj = ResourceManager.GetObject("CursorPen", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] CursorRectangle {
            get {
                object obj = ResourceManager.GetObject("CursorRectangle", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] CursorText {
            get {
                object obj = ResourceManager.GetObject("CursorText", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] Cursorline {
            get {
                object obj = ResourceManager.GetObject("Cursorline", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap FileSave {
            get {
                object obj = ResourceManager.GetObject("FileSave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FileSaveAs {
            get {
                object obj = ResourceManager.GetObject("FileSaveAs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FontFillBackColorPicker {
            get {
                object obj = ResourceManager.GetObject("FontFillBackColorPicker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GroupBasicText {
            get {
                object obj = ResourceManager.GetObject("GroupBasicText", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GroupBlogInsertLinks {
            get {
                object obj = ResourceManager.GetObject("GroupBlogInsertLinks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GroupHeaderFooterElements {
            get {
                object obj = ResourceManager.GetObject("GroupHeaderFooterElements", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GroupPresentationViews {
            get {
                object obj = ResourceManager.GetObject("GroupPresentationViews", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Italic {
            get {
                object obj = ResourceManager.GetObject("Italic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NumberListDefault {
            get {
                object obj = ResourceManager.GetObject("NumberListDefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PictureEffectsShadowGallery {
            get {
                object obj = ResourceManager.GetObject("PictureEffectsShadowGallery", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PrintHS {
            get {
                object obj = ResourceManager.GetObject("PrintHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Redo {
            get {
                object obj = ResourceManager.GetObject("Redo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScreenShot {
            get {
                object obj = ResourceManager.GetObject("ScreenShot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Strikethrough {
            get {
                object obj = ResourceManager.GetObject("Strikethrough", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TextHighlightColorPicker {
            get {
                object obj = ResourceManager.GetObject("TextHighlightColorPicker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToolStripBG {
            get {
                object obj = ResourceManager.GetObject("ToolStripBG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ToolsBarBG {
            get {
                object obj = ResourceManager.GetObject("ToolsBarBG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TreeViewMouseOnCenter {
            get {
                object obj = ResourceManager.GetObject("TreeViewMouseOnCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TreeViewMouseOnLeft {
            get {
                object obj = ResourceManager.GetObject("TreeViewMouseOnLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TreeViewMouseOnRight {
            get {
                object obj = ResourceManager.GetObject("TreeViewMouseOnRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TreeViewNormal {
            get {
                object obj = ResourceManager.GetObject("TreeViewNormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TreeViewSelectedNodeBackGroundCenter {
            get {
                object obj = ResourceManager.GetObject("TreeViewSelectedNodeBackGroundCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TreeViewSelectedNodeBackGroundLeft {
            get {
                object obj = ResourceManager.GetObject("TreeViewSelectedNodeBackGroundLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TreeViewSelectedNodeBackGroundRight {
            get {
                object obj = ResourceManager.GetObject("TreeViewSelectedNodeBackGroundRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Underline {
            get {
                object obj = ResourceManager.GetObject("Underline", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Undo {
            get {
                object obj = ResourceManager.GetObject("Undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap smilebook {
            get {
                object obj = ResourceManager.GetObject("smilebook", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
