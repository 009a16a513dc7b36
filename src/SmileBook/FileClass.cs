using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace SmileBook
{
    /// <summary>
    /// 类FileClass封装了节点(Node)的创建、数据存取和其他文件操作方法
    /// </summary>
    static class FileClass
    {
        /// <summary>
        /// NewFile：创建一个新节点(Node)
        /// </summary>
        /// <param name="text">节点名称</param>
        /// <param name="type">节点类型</param>
        /// <param name="document">节点内容</param>
        /// <param name="iconId">节点图标的ID</param>
        /// <param name="father">父节点</param>
        /// <returns> 返回新创建的节点的标识</returns>
        public static string NewFile(string text, string type, string document, int iconId, string father)
        {
            // The key is the current local time to the millisecond. For example, 09:05:07.042
            // gives the date digits followed by 090507042.
            string newName, order;//name IS THE KEY OF A RECORD IN THE NODE TABLE,and IT IS UNIQUE
            //GENERATE name OF THE NEW FILE
            newName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // "Tree" marks a top-level node. Such a node is stored with its own key as its father,
            // so a node whose father equals its name is a root.
            if (father == "Tree")//a new node's father attribute is set to its name,THEN THE TREEVIEW_CONTROL CAN RECOGNIZE TOP NODE
            { father = newName; }

            // Text values pass through SqlText so single quotes are doubled. The creation time
            // goes between # marks as a date literal.
            order = "INSERT INTO [node]([name],[text],[type],[document],[iconid],[father],[createtime]) " +
                    "VALUES('" + newName + "','" + SqlText(text) + "','" + SqlText(type) + "','" + SqlText(document) + "'," + iconId + ",'" + SqlText(father) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
            // Callers must check for null before using the returned key.
            if (myDBO.Insert(order)) { return newName; }//if the insert succeeds,RETURN THE NAME OF THE NEW FILE
            else { return null; }//if the insert fails,RETURN NULL
        }

        /// <summary>
        /// SqlText：将文本中的单引号转义，以便放入SQL字符串
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value is concatenated into the statement as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// SaveDocument：保存内容到指定节点
        /// </summary>
        /// <param name="nodeName">指定节点的name属性值</param>
        /// <param name="document">内容数据</param>
        /// <returns>bool</returns>
        public static bool SaveDocument(string nodeName, string document)
        {
            bool result = false;
            // OleDb binds parameters by position, not by name, so @doc must be added before @name
            // to match their order in the statement.
            string order="Update node SET document=@doc,modifytime=#"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"# where [name]=@name";
            OleDbCommand saveCommand = new OleDbCommand(order, myDBO.Connecting);
            saveCommand.Parameters.Add(new OleDbParameter("@doc", OleDbType.LongVarChar));
            saveCommand.Parameters["@doc"].Value = document;
            saveCommand.Parameters.Add(new OleDbParameter("@name", OleDbType.VarWChar));
            // A null name is sent as an empty string, which matches no row unless a node has an
            // empty name.
            saveCommand.Parameters["@name"].Value = nodeName ?? "";
            // True only when at least one row was updated. An unknown name returns false rather
            // than throwing.
            if (saveCommand.ExecuteNonQuery() > 0)
            { result = true; }
            return result;
        }

        public static bool SetText(string nodeName,string text)
        {
            return false;
        }

        /// <summary>
        /// SetStyle：设置节点类型，区分节点不同的编辑环境
        /// </summary>
        /// <param name="nodeName">指定节点</param>
        /// <param name="type">节点类型</param>
        /// <returns>bool</returns>
        public static bool SetStyle(string nodeName, string type)
        {
            return false;
        }

        public static bool SetIconIndex(string nodeName, int iconIndex)
        {
            return false;
        }


        public static bool SetPassword(string nodeName, int password)
        {
            return false;
        }


        public static bool SetBookMark(string nodeName, string bookmark)
        {
            return false;
        }

        public static string GetDocument(string nodeName)
        {
            return "";
        }
    }
}
