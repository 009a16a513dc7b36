/*
 * Holds the program's shared state: the registry of loaded documents, decrypted text and mail data
 * waiting to be picked up, and one linear browsing history with a cursor. AllBooksDocument reads
 * the book rows of the node table through myDBO and turns each into a Document using the string
 * converters below. It also registers each one in Documents unless that name is there already. The
 * history behaves like a browser's: CreateHistory drops every entry after the cursor before
 * appending, and GetBack and GetFore move the cursor one step. DeleteDir empties a folder tree
 * depth-first, passing over whatever cannot be removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

namespace SmileBook
{
    /// <summary>
    /// 程序的公共数据：已装载的文档、书籍、解密内容、邮件临时数据、浏览历史
    /// </summary>
    static class Kernel
    {
        /// <summary>
        /// 已经装载的所有文档，按名字或按装载次序取
        /// </summary>
        public static DocumentCollection Documents = new DocumentCollection();

        /// <summary>
        /// 解密后的文档内容，交给打开的标签页后清空
        /// </summary>
        public static string DeCypherDocumentText = string.Empty;

        /// <summary>
        /// 添加邮箱对话框填写的数据
        /// </summary>
        public static MailData MailTempData;

        /// <summary>
        /// Read together with historyIndex, which points at the current entry and is -1 while the
        /// list is empty.
        /// </summary>
        private static readonly List<HistoryData> history = new List<HistoryData>();
        private static int historyIndex = -1;

        /// <summary>
        /// 所有书籍（father 等于自身 name 的记录），与 Document.SubDocument 一样构造并登记到 Documents
        /// </summary>
        public static DocumentCollection AllBooksDocument
        {
            get
            {
                DocumentCollection docs = new DocumentCollection();
                string sql = "Select [name],[text],[type],[iconid],[protectedtype],[father],[bookmark],[letterpaper] FROM [node] Where [name]=[father]";
                DataTable dt = new DataTable();
                // Reused for every row. TryParse writes 0 when iconid does not parse, so an empty
                // or bad value gives IconId 0, not -1.
                int parsedIconId = -1;
                // When the query fails, the result is an empty collection, not null.
                if (myDBO.Select(sql, ref dt))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Document doc = new Document(dt.Rows[i]["name"].ToString());
                        doc.Text = dt.Rows[i]["text"].ToString();
                        doc.Type = DocumentTypeFromString(dt.Rows[i]["type"].ToString());
                        int.TryParse(dt.Rows[i]["iconid"].ToString(), out parsedIconId);
                        doc.IconId = parsedIconId;
                        doc.IsEdit = false;
                        doc.IsOpen = false;
                        doc.ProtectedType = ProtectedTypeFromString(dt.Rows[i]["protectedtype"].ToString());
                        doc.parentName = dt.Rows[i]["father"].ToString();
                        doc.bookMark = BookMarkFromString(dt.Rows[i]["bookmark"].ToString());
                        doc.letterPaper = dt.Rows[i]["letterpaper"].ToString();
                        docs.Add(doc);
                        // A name already registered keeps its registered instance, so docs then
                        // holds a separate object for that name.
                        if (!Documents.Contains(doc.Name))
                            Documents.Add(doc);
                    }
                }
                return docs;
            }
        }

        /// <summary>
        /// 数据库中的类型名转为 DocumentType，不认识的为 None
        /// </summary>
        public static DocumentType DocumentTypeFromString(string type)
        {
            // Compares against each member's exact name, case-sensitively, so "textbox" gives
            // None.
            foreach (DocumentType t in Enum.GetValues(typeof(DocumentType)))
                if (t.ToString() == type)
                    return t;
            return DocumentType.None;
        }

        /// <summary>
        /// 数据库中的保护方式名转为 ProtectedType，不认识的（包括空）为 None
        /// </summary>
        public static ProtectedType ProtectedTypeFromString(string type)
        {
            foreach (ProtectedType t in Enum.GetValues(typeof(ProtectedType)))
                if (t.ToString() == type)
                    return t;
            return ProtectedType.None;
        }

        /// <summary>
        /// 数据库中的书签 "X,Y" 转为 Point，空或不认识的为 Point.Empty
        /// </summary>
        public static Point BookMarkFromString(string bookmark)
        {
            // Example: "12,40" gives (12,40). "", "12", "a,3" and "1,2,3" all give Point.Empty,
            // because the split must yield exactly two integers.
            string[] xy = bookmark.Split(',');
            int x, y;
            if (xy.Length == 2 && int.TryParse(xy[0], out x) && int.TryParse(xy[1], out y))
                return new Point(x, y);
            return Point.Empty;
        }

        /// <summary>
        /// 记录新访问的页面：去掉当前位置之后的记录，加在末尾
        /// </summary>
        public static void CreateHistory(HistoryData historyData)
        {
            // Example: with five entries and the cursor at 2, RemoveRange(3, 2) drops the two
            // forward entries. With an empty list and the cursor at -1, it removes nothing.
            history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
            history.Add(historyData);
            // The cursor lands on the new entry, so CanGoFore is then false.
            historyIndex = history.Count - 1;
        }

        /// <summary>
        /// 后退一页，返回该页；没有时返回 null
        /// </summary>
        public static HistoryData GetBack()
        {
            if (!CanGoBack)
                return null;
            // Pre-decrement: the cursor moves first, and the entry it now points at is returned.
            return history[--historyIndex];
        }

        /// <summary>
        /// 前进一页，返回该页；没有时返回 null
        /// </summary>
        public static HistoryData GetFore()
        {
            if (!CanGoFore)
                return null;
            return history[++historyIndex];
        }

        public static bool CanGoBack
        {
            // False both for an empty history and for a single entry, so the first entry is never
            // stepped past.
            get { return historyIndex > 0; }
        }

        public static bool CanGoFore
        {
            // Also false on an empty history, where -1 < -1 fails.
            get { return historyIndex < history.Count - 1; }
        }

        /// <summary>
        /// 删除文件夹及其中的一切；删不掉的（正在使用的）文件留下，不报错
        /// </summary>
        public static void DeleteDir(string dir)
        {
            if (!Directory.Exists(dir))
                return;
            // Files go first. Attributes are reset to Normal so that read-only files can be
            // deleted; a locked or denied file is skipped silently.
            foreach (string file in Directory.GetFiles(dir))
            {
                try
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            // Subfolders recurse before this folder is removed, because Directory.Delete without
            // recursion needs the folder to be empty.
            foreach (string sub in Directory.GetDirectories(dir))
                DeleteDir(sub);
            try
            {
                // Throws, and is ignored, whenever a file or folder left inside keeps this folder
                // from being empty.
                Directory.Delete(dir);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
