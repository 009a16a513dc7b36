/*
 * Wraps one node's stored values as read-only strings for a PropertyGrid. Each getter returns only
 * what the constructor received. The Category, DisplayName and Description attributes decide the
 * group, label and help text the grid shows for each value. With no setters, the grid shows every
 * value as read-only.
 */
using System.ComponentModel;

namespace PropertyGridApplication
{
    /// <summary>
    /// 属性窗口中显示的节点属性，值为节点表（node）中所存的内容，只读。
    /// </summary>
    public class NodeProperty
    {
        private string text;
        private string type;
        private string protectedType;
        private string createTime;
        private string modifyTime;
        private string browseTime;

        /// <summary>
        /// Takes all six values as already formatted text; Attribute turns the time columns into
        /// strings first, so the grid shows them exactly as given.
        /// </summary>
        public NodeProperty(string text, string type, string protectedType, string createTime, string modifyTime, string browseTime)
        {
            this.text = text;
            this.type = type;
            this.protectedType = protectedType;
            this.createTime = createTime;
            this.modifyTime = modifyTime;
            this.browseTime = browseTime;
        }

        /// <summary>
        /// Properties that share a Category string are listed together, so these give the grid two
        /// groups when it sorts by category.
        /// </summary>
        [Category("基本信息"), DisplayName("标题"), Description("节点在目录树中显示的名称")]
        public string Text
        {
            get { return text; }
        }

        [Category("基本信息"), DisplayName("类型"), Description("节点的类型：书籍、文件夹或文档的编辑环境")]
        public string Type
        {
            get { return type; }
        }

        [Category("基本信息"), DisplayName("保护方式"), Description("文档的加密保护方式")]
        public string ProtectedType
        {
            get { return protectedType; }
        }

        [Category("时间"), DisplayName("创建时间"), Description("节点创建的时间")]
        public string CreateTime
        {
            get { return createTime; }
        }

        [Category("时间"), DisplayName("修改时间"), Description("文档内容最后保存的时间")]
        public string ModifyTime
        {
            get { return modifyTime; }
        }

        [Category("时间"), DisplayName("浏览时间"), Description("文档最后浏览的时间")]
        public string BrowseTime
        {
            get { return browseTime; }
        }
    }
}
