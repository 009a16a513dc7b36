/*
 * Declares three enumerations with explicit values: the editing environment of a node's content,
 * the kind of mouse action, and how a node's content is protected. Their values run from zero
 * without gaps.
 */
namespace SmileBook
{
    /// <summary>
    /// 节点内容的编辑环境类型。
    /// </summary>
    public enum DocumentType
    {
        TextBox = 0,
        EnglishTextBox = 1,
        CodeTextBox = 2,
        RichTextBox = 3,
        WebBrowser = 4,
        Book = 5,
        Folder = 6,
        None = 7,
        Internet = 8,
        Mail = 9
    }

    /// <summary>
    /// 鼠标的操作类型。
    /// </summary>
    internal enum MouseOperate
    {
        Move = 0,
        Down = 1,
        Up = 2,
        Leave = 3,
        Hover = 4
    }

    /// <summary>
    /// 节点内容的保护方式。
    /// </summary>
    public enum ProtectedType
    {
        None = 0,
        DES = 1,
        AES = 2,
        OnceView = 3
    }
}
