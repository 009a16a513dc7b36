/*
 * Ties a lazily built tree of books, folders and documents to a tabbed viewer, a search box and a
 * back/forward history, all keyed by one document name. A tree node's Name, its Kernel.Documents
 * entry, its [node] database row and its viewer tab key ("TabPage" + name) all share that name, so
 * the handlers below move between them by string lookups. Every page a user opens goes through
 * RunPage, which dispatches on PageType and can record a HistoryData entry for the back and
 * forward buttons. Exporting to an e-book runs on a worker thread that writes HTML files and
 * compiles them. The worker shares progress flags and counters with timer2, which updates a modal
 * progress form and closes it when the worker sets isReadOK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using PropertyGridApplication;
using mshtml;

namespace SmileBook
{
    /// <summary>
    /// 地址模式。
    /// </summary>
    public enum PageType
    {
        /// <summary>
        /// A document opened from the tree; its HistoryData.Arg is the TreeNode.
        /// </summary>
        Document,
        /// <summary>
        /// A web address; Arg is the URL string, and the tab key becomes "NonNode" plus that URL.
        /// </summary>
        Internet,
        /// <summary>
        /// RunPage has no case for this value, so it falls to the default branch: nothing is shown
        /// and no history is written.
        /// </summary>
        SearchList,
        /// <summary>
        /// A database keyword search; Arg is the keyword string passed to ShowSearchList.
        /// </summary>
        SearchDatabaseResult,
    }

    /// <summary>
    /// 历史记录。
    /// </summary>
    public class HistoryData
    {
        /// <summary>
        /// Chooses which RunPage branch replays this entry, and so how Arg must be cast.
        /// </summary>
        public PageType PageType
        {
            get { return _PageType; }
            set { _PageType = value; }
        }

        /// <summary>
        /// Kept as object because its runtime type depends on PageType: a TreeNode for Document, a
        /// string for Internet and SearchDatabaseResult.
        /// </summary>
        public object Arg
        {
            get { return _Arg; }
            set { _Arg = value; }
        }

        private PageType _PageType;
        private object _Arg;

        /// <summary>
        /// Built by RunPage only when WriteHistory is true, and handed to Kernel.CreateHistory;
        /// back and forward navigation replay it through RunPage with WriteHistory false.
        /// </summary>
        public HistoryData(PageType pageType, object arg)
        {
            _PageType = pageType;
            _Arg = arg;
        }
    }

    public partial class MainForm : SmileBook.SmileUI_SmileBook
    {
        /// <summary>
        /// Progress dialog for the e-book export; created anew for each export and updated only by
        /// timer2_Tick on the UI thread.
        /// </summary>
        private loadingForm loadform = null;
        /// <summary>
        /// Converter used by the export thread for the current RTF-based document; timer2 reads its
        /// CurrentFile, CurrentIndex and TotalIndex while isRtf2Html is true.
        /// </summary>
        private Rtf2Html.Rtf2Html r2h;
        /// <summary>
        /// Incremented by outputHtml for each HTML file written, shown as the total in the timer's
        /// progress text, and reset to 0 once the progress dialog returns.
        /// </summary>
        private int CHMFileCount = 0;
        /// <summary>
        /// Set by the worker before writing HTML files; timer2 clears it once compiling is true, so
        /// the compile message takes precedence.
        /// </summary>
        private bool outputing = false;
        /// <summary>
        /// Set by readHtml just before CHM compilation starts, and cleared by timer2 or by the
        /// progress form closing.
        /// </summary>
        private bool compiling = false;
        HtmlToChmClass ChmFile;
        /// <summary>
        /// Length of the SearchHistory array.
        /// </summary>
        private const int HistoryCount = 20;

        string decytext = "";
        /// <summary>
        /// Raised by the worker as its last step; timer2 sees it, closes the progress form and
        /// lowers it again so the next export starts at false.
        /// </summary>
        private bool isReadOK = false;
        /// <summary>
        /// True only while r2h.html is being produced, telling timer2 to show per-file conversion
        /// progress instead of the file count.
        /// </summary>
        private bool isRtf2Html = false;
        private System.Threading.Thread exportThread;

        /// <summary>
        /// Target .chm path chosen in the save dialog, written on the UI thread before the worker
        /// starts and read by readHtml.
        /// </summary>
        string ChmFileName;
        string[] SearchHistory = new string[HistoryCount];

        /// <summary>
        /// Name of the tree node whose subtree is exported; captured before the worker starts so
        /// the thread does not read the tree view's selection.
        /// </summary>
        private string selectName = "";

        public bool nowBrowse = false;

        /// <summary>
        /// Replaced by a fresh ToolsBar each time ToolsVisible shows the bar, and disposed when it
        /// hides it.
        /// </summary>
        public ToolsBar toolsBar1;

        public MainForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Maps a saved window-state string to the enum; any other text, including null or an empty
        /// string, gives Normal.
        /// </summary>
        public System.Windows.Forms.FormWindowState ConvertStringToFormWindowState(string formWindowState)
        {
            switch (formWindowState)
            {
                case "Maximized": return System.Windows.Forms.FormWindowState.Maximized;
                case "Minimized": return System.Windows.Forms.FormWindowState.Minimized;
                default: return System.Windows.Forms.FormWindowState.Normal;
            }
        }

        //以下是Form的事件处理
        //初始话窗口，加载书籍


        private void MainForm_Load(object sender, System.EventArgs e)
        {

            // Search style and panel state are restored before the books are loaded into the tree.
            InitInterface();
            InitBook();
        }


        /// <summary>
        /// 初始工作状态下的工具列
        /// </summary>
        private void InitInterface()
        {
            // Both settings come from the ini file; SetSearchStyle runs first, so it keeps its
            // effect even when the next line throws.
            try
            {
                SetSearchStyle(IniFile.ReadValue("SmileBook", "SearchType"));
                // Convert.ToBoolean throws on an empty or non-boolean value such as a missing key;
                // the empty catch then leaves the designer's panel state unchanged.
                // ShowNewWord_Click writes "True" or "False" here.
                splitContainer1.Panel1Collapsed = Convert.ToBoolean(IniFile.ReadValue("SmileBook", "SpliterPanel1Collapsed"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows or hides the formatting toolbar.
        /// </summary>
        public bool ToolsVisible
        {
            // Set-only property: true builds a new bar under the title area, false hides and
            // disposes the current one; MainForm_SizeChanged keeps the width in step.
            set
            {
                if (value)//显示
                {
                    if (!toolsBar1.Visible)
                    {
                        // A new instance replaces the field, so a bar that was disposed when
                        // hidden is never shown again.
                        toolsBar1 = new ToolsBar();
                        toolsBar1.Location = new Point(25, 22);
                        // Leaves 28 pixels of the form width unused; for a 596-pixel-wide form the
                        // bar is 568 by 24 pixels.
                        toolsBar1.Size = new System.Drawing.Size(this.Width - 28, 24);
                        Controls.Add(toolsBar1);
                        toolsBar1.BringToFront();
                        toolsBar1.Visible = true;
                    }
                }
                else//不显示
                {
                    if (!value && toolsBar1.Visible)
                    {
                        toolsBar1.Visible = false;
                        toolsBar1.Dispose();
                    }
                }
            }
        }

        //////////////////////////////////////////////////////////////////////
        //

        #region Get and Remove Child in Father Nodes when create book tree

        /// <summary>
        /// 初始化书籍
        /// </summary>
        public void InitBook()
        {
            // Adds one root tree node for each book; their descendants are loaded lazily by
            // InitialTreeNode and smileTreeView1_BeforeExpand.
            DocumentCollection dc = Kernel.AllBooksDocument;
            for (int i = 0; i < dc.Count; ++i)
            {
                System.Windows.Forms.TreeNode tn = new System.Windows.Forms.TreeNode();
                tn.Name = dc[i].Name;
                tn.Text = dc[i].Text;
                tn.ImageIndex = dc[i].IconId;
                // Image list entries come in threes (plain, "--arrow", "--pencil"), so IconId + 1
                // selects the arrow variant for the selected state; for example IconId 4 shows
                // folder.png and 5 shows folder--arrow.png.
                tn.SelectedImageIndex = dc[i].IconId + 1;
                tn.ContextMenuStrip = NodesContextMenuStrip;
                if (!smileTreeView1.Nodes.Contains(tn))
                {
                    smileTreeView1.Nodes.Add(tn);
                }
                // Floor 0 adds just the book's TopDocument as a single child, so the node can be
                // expanded without loading the whole book.
                InitialTreeNode(tn, 0);
            }
        }

        /// <summary>
        /// 给指定节点添加子节点
        /// </summary>
        /// <param name="rootNode">需要初始化的节点</param>
        /// <param name="floor">初始化的层次</param>
        public void InitialTreeNode(TreeNode rootNode, int floor)
        {
            // A document already marked Initialed has its full child list in the tree, so nothing
            // is queried again.
            if (Kernel.Documents[rootNode.Name].Initialed)
            {
                return;
            }
            // With floor 1, all direct sub-documents are added, and each is then recursed into
            // with floor 0, which adds only its TopDocument. For example, expanding a book whose
            // folder A holds documents x and y adds A and then x as A's only child; y appears when
            // A itself is expanded.
            if (floor >= 1)//初始化三层节点
            {
                floor = floor - 1;
                DocumentCollection documents = Kernel.Documents[rootNode.Name].SubDocument;
                for (int i = 0; i < documents.Count; ++i)
                {
                    // The key check skips children that already exist, such as the placeholder
                    // TopDocument added by an earlier floor-0 pass.
                    if (!rootNode.Nodes.ContainsKey(documents[i].Name))
                    {
                        TreeNode tn = new TreeNode();
                        tn.Text = documents[i].Text;
                        tn.ToolTipText = tn.Text;
                        tn.Name = documents[i].Name;
                        tn.ImageIndex = documents[i].IconId;
                        tn.SelectedImageIndex = documents[i].IconId + 1;
                        tn.ContextMenuStrip = NodesContextMenuStrip;
                        rootNode.Nodes.Add(tn);
                    }
                    // Set inside the loop, so a document with no sub-documents stays un-Initialed
                    // and is queried again on each expand.
                    Kernel.Documents[rootNode.Name].Initialed = true;
                    // Looks the child up by key rather than using the new node, because the child
                    // may have existed before this call.
                    this.InitialTreeNode(rootNode.Nodes[documents[i].Name], floor);
                }
                documents.Clear();
            }
            else//初始化一层节点
            {
                if (floor == 0)
                {
                    Document doc = Kernel.Documents[rootNode.Name].TopDocument;
                    if (doc != null)
                    {
                        if (!rootNode.Nodes.ContainsKey(doc.Name))
                        {
                            TreeNode tn = new TreeNode();
                            tn.Text = doc.Text;
                            tn.ToolTipText = tn.Text;
                            tn.Name = doc.Name;
                            tn.ImageIndex = doc.IconId;
                            tn.SelectedImageIndex = doc.IconId + 1;
                            tn.ContextMenuStrip = NodesContextMenuStrip;
                            rootNode.Nodes.Add(tn);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 移除并关闭一个Tabpage 
        /// 更新书籍节点图标
        /// 如果全部关闭，则切换到书籍
        /// </summary>
        /// <param name="sender">Tabpage key</param>
        /// <param name="e"></param>
        private void mutiWebbrowser1_AfterRemoveTabPage(object sender, EventArgs e)
        {
            // Only tabs keyed "TabPage" + node name belong to tree nodes; web tabs ("NonNode" +
            // URL) and search tabs skip the icon reset.
            if (sender.ToString().IndexOf("TabPage") == 0)
            {
                // Substring(7) removes the 7-character "TabPage" prefix to recover the node name.
                // The node can be null when its branch was never expanded.
                TreeNode removeNode = smileTreeView1.GetNodeByName(sender.ToString().Substring(7), smileTreeView1.Nodes);
                if (removeNode != null)
                {
                    // Restores the closed document's own icon pair, replacing icon 9, which
                    // ShowUserDocument sets while the tab is open.
                    removeNode.ImageIndex = Kernel.Documents[(sender.ToString().Substring(7))].IconId;
                    removeNode.SelectedImageIndex = Kernel.Documents[(sender.ToString().Substring(7))].IconId + 1;
                }
            }

            // With no tabs left, the calendar shows again; mutiWebbrowser1_AfterAddTabPage hides
            // it when a tab is added.
            if (mutiWebbrowser1.TabPagesCount <= 0)
            {
                mutiWebbrowser1.SendToBack();
                smileCalendar1.Visible = true;//显示日历
            }

        }


        /// <summary>
        /// Stores the given text in decytext.
        /// </summary>
        public void setDecyText(string text)
        {
            decytext = text;
        }

        /// <summary>
        /// Toggles the left tree panel and persists the new state, which InitInterface reads back
        /// at the next start.
        /// </summary>
        private void ShowNewWord_Click(object sender, EventArgs e)
        {
            if (splitContainer1.Panel1Collapsed)
                splitContainer1.Panel1Collapsed = false;
            else
                splitContainer1.Panel1Collapsed = true;

            IniFile.WriteValue("SmileBook", "SpliterPanel1Collapsed", splitContainer1.Panel1Collapsed.ToString());
        }

        private void MainForm_Enter(object sender, EventArgs e)
        {
            // Passes true to myDBO.OpenConn when the form gains focus, and MainForm_Leave passes
            // false when it loses focus.
            myDBO.OpenConn(true);
        }

        private void MainForm_Leave(object sender, EventArgs e)
        {
            myDBO.OpenConn(false);
        }

        /// <summary>
        /// 折叠左侧面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer1_DoubleClick(object sender, EventArgs e)
        {
            // Only collapses and does not write the ini value, unlike ShowNewWord_Click, so the
            // next start uses the last toggled state.
            splitContainer1.Panel1Collapsed = true;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks once for each edited document. Yes copies the open tab's text back into the
            // document before removing the tab; No leaves the document as is; Cancel stops the
            // close but the loop still asks about the remaining documents.
            for (int i = 0; i < Kernel.Documents.Count; i++)
            {
                if (Kernel.Documents[i].IsEdit)//文档已经被修改
                {
                    DialogResult rs = MessageBox.Show("要在关闭前存储对" + Kernel.Documents[i].Type + "文档\n\""
                                     + Kernel.Documents[i].Text + "\"的更改吗？", "SmileBook", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (rs == DialogResult.Yes)
                    {
                        Kernel.Documents[i].DocumentText = mutiWebbrowser1.GetDocumentCodeByName("TabPage" + Kernel.Documents[i].Name);
                        mutiWebbrowser1.flatTabControl1.TabPages.RemoveByKey("TabPage" + Kernel.Documents[i].Name);
                        Kernel.Documents[i].IsOpen = false;
                        // Called directly with the tab key as sender, so the node's icon is reset
                        // just as if the tab had been closed in the viewer.
                        mutiWebbrowser1_AfterRemoveTabPage("TabPage" + Kernel.Documents[i].Name, null);
                    }
                    else if (rs == DialogResult.Cancel)
                    {

                        e.Cancel = true;
                    }
                }
            }
            // A cancelled close returns before the shared connection is closed and the temp folder
            // removed, so the form stays fully usable.
            if (e.Cancel)
                return;
            myDBO.Connecting.Close();
            if (Directory.Exists(Application.StartupPath + "\\AppData\\Temp"))
            {
                Kernel.DeleteDir(Application.StartupPath + "\\AppData\\Temp");
            }
        }

        //////////////////////////////////////////////////////
        //事件处理
        private void 新建书籍ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The 17-character UTC timestamp in "yyyyMMddHHmmssfff" format serves as the unique
            // document name, which is also the tree node key and the tab key suffix. An empty
            // parent string marks a top-level book.
            Document doc = new Document(DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmssfff"), "新书籍", DocumentType.Book, "", -1, "");

            Kernel.Documents.Add(doc);

            TreeNode tn = new TreeNode();
            tn.Name = doc.Name;
            tn.Text = doc.Text;
            tn.ImageIndex = doc.IconId;
            tn.SelectedImageIndex = doc.IconId + 1;
            tn.ContextMenuStrip = NodesContextMenuStrip;
            smileTreeView1.Nodes.Add(tn);
        }

        /// <summary>
        /// Each of the following "new" handlers creates a document of its own type under the
        /// selected node, adds it to Kernel.Documents, mirrors it as a child tree node, then
        /// scrolls to and selects it. They differ only in default title and DocumentType.
        /// </summary>
        private void 文本文档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smileTreeView1.SelectedNode != null)
            {
                Document doc = new Document(DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmssfff"), "新文本文档", DocumentType.TextBox, "", -1, smileTreeView1.SelectedNode.Name);

                Kernel.Documents.Add(doc);

                TreeNode tn = new TreeNode();
                tn.Name = doc.Name;
                tn.Text = doc.Text;
                tn.ToolTipText = tn.Text;
                tn.ImageIndex = doc.IconId;
                tn.SelectedImageIndex = doc.IconId + 1;
                tn.ContextMenuStrip = NodesContextMenuStrip;
                smileTreeView1.SelectedNode.Nodes.Add(tn);
                tn.EnsureVisible();
                smileTreeView1.SelectedNode = tn;
            }
        }

        private void 代码文档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smileTreeView1.SelectedNode != null)
            {
                Document doc = new Document(DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmssfff"), "新代码文档", DocumentType.CodeTextBox, "", -1, smileTreeView1.SelectedNode.Name);

                Kernel.Documents.Add(doc);

                TreeNode tn = new TreeNode();
                tn.Name = doc.Name;
                tn.Text = doc.Text;
                tn.ToolTipText = tn.Text;
                tn.ImageIndex = doc.IconId;
                tn.SelectedImageIndex = doc.IconId + 1;
                tn.ContextMenuStrip = NodesContextMenuStrip;
                smileTreeView1.SelectedNode.Nodes.Add(tn);
                tn.EnsureVisible();
                smileTreeView1.SelectedNode = tn;
            }
        }

        private void 英文文档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smileTreeView1.SelectedNode != null)
            {
                Document doc = new Document(DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmssfff"), "新英文文档", DocumentType.EnglishTextBox, "", -1, smileTreeView1.SelectedNode.Name);

                Kernel.Documents.Add(doc);

                TreeNode tn = new TreeNode();
                tn.Name = doc.Name;
                tn.Text = doc.Text;
                tn.ToolTipText = tn.Text;
                tn.ImageIndex = doc.IconId;
                tn.SelectedImageIndex = doc.IconId + 1;
                tn.ContextMenuStrip = NodesContextMenuStrip;
                smileTreeView1.SelectedNode.Nodes.Add(tn);
                tn.EnsureVisible();
                smileTreeView1.SelectedNode = tn;
            }
        }

        private void RTF文档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smileTreeView1.SelectedNode != null)
            {
                Document doc = new Document(DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmssfff"), "新RTF 文档", DocumentType.RichTextBox, "", -1, smileTreeView1.SelectedNode.Name);

                Kernel.Documents.Add(doc);

                TreeNode tn = new TreeNode();
                tn.Name = doc.Name;
                tn.Text = doc.Text;
                tn.ToolTipText = tn.Text;
                tn.ImageIndex = doc.IconId;
                tn.SelectedImageIndex = doc.IconId + 1;
                tn.ContextMenuStrip = NodesContextMenuStrip;
                smileTreeView1.SelectedNode.Nodes.Add(tn);
                tn.EnsureVisible();
                smileTreeView1.SelectedNode = tn;
            }
        }

        private void 网页文档ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smileTreeView1.SelectedNode != null)
            {
                Document doc = new Document(DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmssfff"), "新网页文档", DocumentType.WebBrowser, "", -1, smileTreeView1.SelectedNode.Name);

                Kernel.Documents.Add(doc);

                TreeNode tn = new TreeNode();
                tn.Name = doc.Name;
                tn.Text = doc.Text;
                tn.ToolTipText = tn.Text;
                tn.ImageIndex = doc.IconId;
                tn.SelectedImageIndex = doc.IconId + 1;
                tn.ContextMenuStrip = NodesContextMenuStrip;
                smileTreeView1.SelectedNode.Nodes.Add(tn);
                tn.EnsureVisible();
                smileTreeView1.SelectedNode = tn;
            }
        }

        private void 文件夹ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smileTreeView1.SelectedNode != null)
            {
                Document doc = new Document(DateTime.Now.ToUniversalTime().ToString("yyyyMMddHHmmssfff"), "新文件夹", DocumentType.Folder, "", -1, smileTreeView1.SelectedNode.Name);

                Kernel.Documents.Add(doc);

                TreeNode tn = new TreeNode();
                tn.Name = doc.Name;
                tn.Text = doc.Text;
                tn.ToolTipText = tn.Text;
                tn.ImageIndex = doc.IconId;
                tn.SelectedImageIndex = doc.IconId + 1;
                tn.ContextMenuStrip = NodesContextMenuStrip;
                smileTreeView1.SelectedNode.Nodes.Add(tn);
                tn.EnsureVisible();
                smileTreeView1.SelectedNode = tn;
            }
        }

        /// <summary>
        /// Selects the node under the mouse first, so the menu's item handlers, which all read
        /// SelectedNode, act on the right-clicked node. If no node is under the mouse, the items
        /// keep their previous visibility.
        /// </summary>
        private void NodesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            smileTreeView1.SelectedNode = smileTreeView1.MouseOnNode;

            if (smileTreeView1.SelectedNode != null)
            {
                if (Kernel.Documents[smileTreeView1.SelectedNode.Name].Type == DocumentType.TextBox ||
                    Kernel.Documents[smileTreeView1.SelectedNode.Name].Type == DocumentType.CodeTextBox ||
                    Kernel.Documents[smileTreeView1.SelectedNode.Name].Type == DocumentType.EnglishTextBox ||
                    Kernel.Documents[smileTreeView1.SelectedNode.Name].Type == DocumentType.RichTextBox ||
                    Kernel.Documents[smileTreeView1.SelectedNode.Name].Type == DocumentType.WebBrowser)
                {
                    新建ToolStripMenuItem.Visible = false;
                    // The same item serves both ways: for a DES-protected document it reads "解密",
                    // and its handler opens the decryption dialog instead of the encryption one.
                    if (Kernel.Documents[smileTreeView1.SelectedNode.Name].ProtectedType == ProtectedType.DES)
                    {
                        加密ToolStripMenuItem.Text = "解密";//显示为解密
                    }
                    else
                    {
                        加密ToolStripMenuItem.Text = "加密";
                    }
                    加密ToolStripMenuItem.Visible = true;
                    导出电子书ToolStripMenuItem.Visible = false;
                }
                else if (Kernel.Documents[smileTreeView1.SelectedNode.Name].Type == DocumentType.Folder)
                {
                    // Folders can hold new documents but not a new book, so only the book entry of
                    // the New submenu is hidden.
                    我的书籍ToolStripMenuItem.Visible = false;
                    新建ToolStripMenuItem.Visible = true;
                    加密ToolStripMenuItem.Visible = false;
                    导出电子书ToolStripMenuItem.Visible = true;
                }
                else if (Kernel.Documents[smileTreeView1.SelectedNode.Name].Type == DocumentType.Book)
                {
                    我的书籍ToolStripMenuItem.Visible = true;
                    新建ToolStripMenuItem.Visible = true;
                    加密ToolStripMenuItem.Visible = false;
                    导出电子书ToolStripMenuItem.Visible = true;
                }
            }
        }

        private void 全部折叠ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            smileTreeView1.CollapseAll();
        }

        private void 全部展开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            smileTreeView1.ExpandAll();
        }

        private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (smileTreeView1.SelectedNode != null)
            {
                // Label editing is enabled only for this edit; AfterLabelEdit turns it off again
                // whether the edit is kept or rejected.
                smileTreeView1.LabelEdit = true;
                smileTreeView1.SelectedNode.BeginEdit();
            }
        }

        private void smileTreeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the user ends the edit without changing anything; a blank or
            // whitespace-only label is rejected with CancelEdit. A kept label is stored as typed,
            // without trimming.
            if (e.Label != null && e.Label.Trim().Length > 0)
            {
                smileTreeView1.LabelEdit = false;

                // An open document's tab caption is renamed too, so the tab and the tree stay
                // consistent.
                if (Kernel.Documents[e.Node.Name].IsOpen)//打开状态
                {
                    mutiWebbrowser1.SetTabpageText("TabPage" + e.Node.Name, e.Label);
                }
                Kernel.Documents[e.Node.Name].Text = e.Label;
                e.Node.ToolTipText = e.Label;
            }
            else
            {
                e.CancelEdit = true;
                smileTreeView1.LabelEdit = false;
            }
        }

        /// <summary>
        /// 加密或解密
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 加密ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unprotected documents go to the Encryption dialog, which receives the node and
            // handles the protection itself.
            if (Kernel.Documents[smileTreeView1.SelectedNode.Name].ProtectedType == ProtectedType.None)// 不处于加密状态
            {
                Encryption en = new Encryption(smileTreeView1.SelectedNode);
                if (en.ShowDialog(this) == DialogResult.OK)//加入保护
                {

                }
            }
            else if (Kernel.Documents[smileTreeView1.SelectedNode.Name].ProtectedType == ProtectedType.DES)//目前处于加密状态
            {
                // The dialog gets the stored ciphertext. The tab opens only if the document's
                // protection has become OnceView, using the plaintext left in
                // Kernel.DeCypherDocumentText, which is then emptied.
                DecyDoc de = new DecyDoc(smileTreeView1.SelectedNode, Kernel.Documents[smileTreeView1.SelectedNode.Name].DocumentText);
                if (de.ShowDialog() == DialogResult.OK)//解密
                {
                    if (Kernel.Documents[smileTreeView1.SelectedNode.Name].ProtectedType == ProtectedType.OnceView)
                    {
                        mutiWebbrowser1.AddTab("TabPage" + smileTreeView1.SelectedNode.Name, smileTreeView1.SelectedNode.Text, Kernel.Documents[smileTreeView1.SelectedNode.Name].Type, Kernel.DeCypherDocumentText);
                        Kernel.DeCypherDocumentText = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 删除选定的节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The prompt names the node and its tooltip, then deletes the whole subtree.
            if (MessageBox.Show("是否确定删除“" + smileTreeView1.SelectedNode.Text + "”" +
                            smileTreeView1.SelectedNode.ToolTipText + "和它的子文件？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Tabs are closed for the node and all its loaded descendants before the rows are
                // deleted, since a tab's key must still map to a document while it closes.
                CloseTabpage(smileTreeView1.SelectedNode);//关闭所有打开的Tabpage
                DeleteTree(smileTreeView1.SelectedNode.Name, myDBO.Connecting);//递归删除
                // Clears the tree view's record of the last hovered node, which may have been one
                // of the removed nodes.
                smileTreeView1.LastMouseOnNode = null;
            }
        }


        /// <summary>
        /// 关闭指定节点下的所有Tabpage
        /// </summary>
        /// <param name="tn"></param>
        private void CloseTabpage(TreeNode tn)
        {
            // Recurses only into nodes already in the tree; descendants never loaded by lazy
            // expansion have no tree nodes to visit here.
            mutiWebbrowser1.RemoveTabPage("TabPage" + tn.Name);
            if (tn.Nodes.Count > 0)
            {
                foreach (TreeNode ctn in tn.Nodes)
                {
                    CloseTabpage(ctn);
                }
            }
        }

        /// <summary>
        /// 递归删除所有子节点
        /// </summary>
        /// <param name="nodeName">节点名</param>
        /// <param name="conn">数据库连接</param>
        private void DeleteTree(string nodeName, OleDbConnection conn)
        {
            // Excludes rows whose name equals their own father, as root rows can refer to
            // themselves; without this the recursion would call itself on the same node forever.
            string cmdText = "Select [name] FROM [node] Where [father]='" + nodeName + "' And [name]<>'" + nodeName + "'";
            DataTable sDB = new DataTable();

            // Children are deleted before their parent (post-order). For book B with folder F
            // holding document D, the order is D, then F, then B.
            if (myDBO.Selects(conn, cmdText, ref sDB))
            {
                if (sDB.Rows.Count > 0)
                {
                    for (int i = 0; i < sDB.Rows.Count; ++i)
                    {
                        DeleteTree(sDB.Rows[i][0].ToString(), conn);
                    }
                }
            }
            sDB.Dispose();
            DeleteNode(nodeName);
        }

        /// <summary>
        /// 删除单个节点
        /// </summary>
        /// <param name="nodeName"></param>
        private void DeleteNode(string nodeName)
        {
            string cmdText = "DELETE FROM [node] WHERE [name]='" + nodeName + "'";
            // Only when a row was actually deleted are the node's image folder, its Kernel entry
            // and its tree node removed. The tree node may be absent for a branch that was never
            // expanded.
            if (myDBO.Delete(cmdText) > 0)
            {
                if (Directory.Exists(Application.StartupPath + "\\UserData\\FileImages\\" + nodeName))
                {
                    Directory.Delete(Application.StartupPath + "\\UserData\\FileImages\\" + nodeName, true);
                }
                TreeNode delNode = smileTreeView1.GetNodeByName(nodeName, smileTreeView1.Nodes);
                if (delNode != null)
                {
                    Kernel.Documents.Remove(delNode.Name);
                    delNode.Remove();
                }
            }
        }

        private void 属性ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog receives this form through Tag, besides the node whose properties it
            // shows.
            Attribute att = new Attribute(smileTreeView1.SelectedNode);
            att.Tag = this;
            att.ShowDialog();
        }

        /// <summary>
        /// 双击节点显示节点中的内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smileTreeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Books and folders do nothing on double-click, since single clicks already expand and
            // collapse them; other types open through RunPage and record history.
            if (Kernel.Documents[e.Node.Name].Type != DocumentType.Book)
                if (Kernel.Documents[e.Node.Name].Type != DocumentType.Folder)
                {
                    this.RunPage(PageType.Document, e.Node, true);
                    smileTreeView1.ShowNodeName = e.Node.Name;
                }
        }

        /// <summary>
        /// 展开节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smileTreeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Loads the node's children (and one placeholder grandchild each) just before it
            // expands, so the tree is filled a level at a time.
            if (!Kernel.Documents[e.Node.Name].Initialed)
            {
                InitialTreeNode(e.Node, 1);
            }
        }

        /// <summary>
        /// 设置搜索风格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_SearchStyle_Click(object sender, EventArgs e)
        {
            // Places the menu 3 pixels from the form's right edge and 50 pixels down; for example,
            // a 596-pixel form and a 153-pixel menu give x = 440.
            searchContextMenuStrip.Show(this, new Point(this.Width - searchContextMenuStrip.Width - 3, 50));
        }

        /// <summary>
        /// 依据数据库中的节点表定位文档
        /// </summary>//
        /// <param name="clickNodeName">节点名</param>
        public void ShowDocument(string clickNodeName)
        {
            // Finds a document whose branch may not be loaded yet: first walk up the [father]
            // chain in the database, pushing each ancestor name, then pop from the root down,
            // loading each level before indexing into it.
            Stack<string> nodeNames = new Stack<string>();
            string cmdText = "";
            string strNodeName = clickNodeName;
            nodeNames.Push(strNodeName);

            DataTable sDB;
            do
            {
                cmdText = "Select [father] from [node] Where [name]='" + strNodeName + "'";
                sDB = new DataTable();

                myDBO.Selects(myDBO.Connecting, cmdText, ref sDB);
                if (sDB.Rows.Count > 0)
                {
                    // A row whose father is itself is a root, so the walk stops there; it also
                    // stops once the pushed name is "1". A name missing from the table shows an
                    // error and stops as well.
                    if (sDB.Rows[0][0].ToString() == strNodeName)
                    {
                        break;
                    }
                    else
                    {
                        nodeNames.Push(sDB.Rows[0][0].ToString());
                        strNodeName = sDB.Rows[0][0].ToString();
                    }
                }
                else//找不到该节点
                {
                    MessageBox.Show("初始化节点失败！");
                    break;
                }
            } while (nodeNames.Peek() != "1");
            // The top of the stack is the outermost ancestor, looked up among the tree's root
            // nodes.
            TreeNode tn = smileTreeView1.Nodes[nodeNames.Pop()];

            while (nodeNames.Count > 0)
            {
                // Loading the current level first makes sure the next child name exists in
                // tn.Nodes before the indexer uses it.
                InitialTreeNode(tn, 1);
                tn = tn.Nodes[nodeNames.Pop()];
            }
            InitialTreeNode(tn, 1);
            tn.EnsureVisible();
            smileTreeView1.SelectedNode = tn;

            // Builds a synthetic two-click left-button event at a point just inside the node's
            // bounds, reusing the double-click handler's open-document logic.
            TreeNodeMouseClickEventArgs tm = new TreeNodeMouseClickEventArgs(tn, MouseButtons.Left, 2, tn.Bounds.X + 3, tn.Bounds.Y + 3);
            this.smileTreeView1_NodeMouseDoubleClick(null, tm);
        }

        /// <summary>
        /// 查找信息。
        /// </summary>
        private void MainForm_Search_Click(object sender, EventArgs e)
        {
            // The box is trimmed in place, so whitespace-only input does nothing and every mode
            // sees the trimmed word.
            this.tb_word.Text = this.tb_word.Text.Trim();
            if (this.tb_word.Text.Length > 0)
            {
                // The four modes are exclusive menu checks set by SetSearchStyle; if none is
                // checked, for example after an unknown saved style, the search does nothing.
                if (打开互联网ToolStripMenuItem.Checked)
                {
                    try//尝试转到相关地址
                    {
                        tb_word.Text = tb_word.Text.IndexOf("http://") == 0 || tb_word.Text.IndexOf("https://") == 0 ? this.tb_word.Text : "http://" + this.tb_word.Text;
                        this.RunPage(PageType.Internet, this.tb_word.Text, true);
                    }
                    catch
                    {
                    }
                }
                else if (搜索数据库ToolStripMenuItem.Checked)//搜索数据库
                {
                    this.RunPage(PageType.SearchDatabaseResult, this.tb_word.Text.Trim(), true);
                }
                else if (搜索本页面ToolStripMenuItem.Checked)//搜索页面
                {

                    if (mutiWebbrowser1.SelectedTabPage != null && mutiWebbrowser1.SelectedTabPage.Name.IndexOf("TabPage") == 0 &&
                        Kernel.Documents[mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type == DocumentType.WebBrowser)
                    {
                        // In-page search on web tabs wraps each match in a span with yellow
                        // background and black text.
                        string sBeginHilite = "<span style='background-color:yellow;color:black'>";
                        string sEndHilite = "</span>";

                        IHTMLDocument2 doc = (IHTMLDocument2)((System.Windows.Forms.WebBrowser)mutiWebbrowser1.SelectedControl).Document.DomDocument;
                        // Starts from a range made from the page's current selection.
                        IHTMLTxtRange range = doc.selection.createRange() as IHTMLTxtRange;

                        // Each found match is replaced by the typed word inside the highlight
                        // span; collapse(false) then moves the range to its end, so the next
                        // findText continues after the inserted span.
                        while (range.findText(tb_word.Text, 1, 4))
                        {
                            try
                            {
                                range.pasteHTML(sBeginHilite + tb_word.Text + sEndHilite);
                            }
                            catch
                            {

                            }

                            range.collapse(false);
                        }
                    }
                    if (mutiWebbrowser1.SelectedTabPage != null && mutiWebbrowser1.SelectedTabPage.Name.IndexOf("TabPage") == 0 &&
                        Kernel.Documents[mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type == DocumentType.EnglishTextBox)
                    {
                        // English and code tabs have no DOM, so matching is left to the viewer's
                        // own find methods.
                        mutiWebbrowser1.FindInEnglishBox(tb_word.Text.Trim());
                    }
                    if (mutiWebbrowser1.SelectedTabPage != null && mutiWebbrowser1.SelectedTabPage.Name.IndexOf("TabPage") == 0 &&
                        Kernel.Documents[mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type == DocumentType.CodeTextBox)
                    {
                        mutiWebbrowser1.FindInCodeBox(tb_word.Text.Trim());
                    }
                }
                else if (搜索互联网ToolStripMenuItem.Checked)//搜索互联网
                {
                    try//尝试Google关键字
                    {
                        // Uri.EscapeDataString percent-encodes the keyword, so spaces, '&' and
                        // Chinese characters go through as a single query value.
                        RunPage(PageType.Internet, "http://www.google.cn/search?hl=zh-CN&source=hp&q=" + Uri.EscapeDataString(tb_word.Text) + "&aq=f&oq=", true);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 根据工具栏的命令，使用相应的工具
        /// </summary>
        /// <param name="order">order在IU中定义</param>
        public void ToolsCommand(string order)
        {
        }

        /// <summary>
        /// 处理输入型文本框的命令
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool TextBoxToolWork(String order)
        {
            // The cast throws InvalidCastException when the selected tab's control is not a
            // TextBox, so callers must use this only for plain-text tabs.
            TextBox tBox = (TextBox)mutiWebbrowser1.SelectedControl;
            bool returnValue = true;
            switch (order)
            {
                case "Edit"://需要编辑
                    tBox.ReadOnly = false;
                    break;
                case "Browse"://浏览
                    tBox.ReadOnly = true;
                    break;
                case "Copy":
                    tBox.Copy();
                    break;
                case "Paste":
                    tBox.Paste();
                    break;
                case "Cut":
                    tBox.Cut();
                    break;
                case "Delete":
                    tBox.SelectedText = "";
                    break;
                case "DeleteAll":
                    tBox.Text = "";
                    break;
                case "SelectAll":
                    tBox.SelectAll();
                    break;
                default:
                    // Unknown orders change nothing and return false, so a caller can try another
                    // handler.
                    returnValue = false;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// 查看文档（未实现）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonViewDoc_Click(object sender, EventArgs e)
        {

        }

        #region 按下回车立即查近
        private void tb_word_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same search as the search button, passing null EventArgs, which that
            // handler does not read; Handled stops further processing of the key.
            if (e.KeyChar == '\r') // '\r' == Enter
            {
                this.MainForm_Search_Click(sender, null);
                e.Handled = true;
            }
        }
        #endregion

        /// <summary>
        /// 设置搜索风格
        /// </summary>
        /// <param name="tsmname"></param>
        private void SetSearchStyle(string tsmname)
        {
            // All four items are cleared first so that at most one stays checked; a name that
            // matches none, such as an empty saved value, leaves all four unchecked.
            this.搜索数据库ToolStripMenuItem.Checked = false;
            this.搜索本页面ToolStripMenuItem.Checked = false;
            this.搜索互联网ToolStripMenuItem.Checked = false;
            this.打开互联网ToolStripMenuItem.Checked = false;
            if (this.搜索数据库ToolStripMenuItem.Name == tsmname)
            {
                this.搜索数据库ToolStripMenuItem.Checked = true;
            }
            else if (this.搜索本页面ToolStripMenuItem.Name == tsmname)
            {
                this.搜索本页面ToolStripMenuItem.Checked = true;
            }
            else if (this.搜索互联网ToolStripMenuItem.Name == tsmname)
            {
                this.搜索互联网ToolStripMenuItem.Checked = true;
            }
            else if (this.打开互联网ToolStripMenuItem.Name == tsmname)
            {
                this.打开互联网ToolStripMenuItem.Checked = true;
            }
            // The item's Name, such as "搜索数据库ToolStripMenuItem", is persisted, which is why
            // InitInterface can pass the saved value straight back here.
            IniFile.WriteValue("SmileBook", "SearchType", tsmname);
        }

        private void SearchStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All four search-mode items share this handler and are told apart by their Name.
            this.SetSearchStyle(((ToolStripMenuItem)sender).Name);
        }

        private void 导出电子书ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //打开注册表数据库，得到桌面目录
            Microsoft.Win32.RegistryKey root = OpenRegistryPath(Microsoft.Win32.Registry.CurrentUser, "/software/microsoft/windows/currentversion/explorer/shell folders");

            SaveFileDialog op = new SaveFileDialog();
            // The Desktop value from the current user's Shell Folders key becomes the dialog's
            // starting folder.
            op.InitialDirectory = root.GetValue("Desktop").ToString(); //桌面目录
            op.Filter = "电子书(*.chm)|*.chm";
            op.FileName = "Smile电子书";
            if (op.ShowDialog() == DialogResult.OK)
            {
                ChmFileName = op.FileName;
                selectName = smileTreeView1.SelectedNode.Name;
                loadform = new loadingForm("正在准备…");
                loadform.FormClosing += new FormClosingEventHandler(loadform_FormClosing);


                // Export runs on its own thread so the UI can show progress; timer2 polls the
                // flags it sets every 500 ms.
                exportThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.readHtml));
                timer2.Enabled = true;
                timer2.Start();
                // The thread is set to single-threaded apartment mode before Start, since the
                // apartment state cannot be changed once the thread runs.
                exportThread.SetApartmentState(System.Threading.ApartmentState.STA);
                exportThread.Start();
                // ShowDialog blocks here until timer2 closes the form after the export finishes,
                // or until the user closes it, which aborts the thread.
                loadform.ShowDialog(this);
                // Reset only after the dialog returns, so the timer's progress text keeps the
                // final count to the end.
                CHMFileCount = 0;
            }
        }

        /// <summary>
        /// Closing the progress form by any route aborts the export thread, and the next export
        /// starts from a clean state.
        /// </summary>
        private void loadform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also runs when timer2 closes the form after a finished export; compiling is cleared
            // so the next export's timer ticks start in the HTML-writing state.
            exportThread.Abort();
            compiling = false;
        }

        private void readHtml()
        {
            // The staging folder is emptied and recreated, so files from an earlier or aborted
            // export do not end up in the new e-book.
            string outputPath = Application.StartupPath + "\\AppData\\CHM\\$temp$";
            if (Directory.Exists(outputPath))
            {
                Directory.Delete(outputPath, true);
            }
            Directory.CreateDirectory(outputPath);
            // The worker thread opens its own connection instead of using myDBO.Connecting, which
            // the UI thread keeps using.
            // It is closed also when the thread is aborted or a write fails.
            using (OleDbConnection conn = new OleDbConnection(myDBO.connectionString))
            {
                conn.Open();
                this.outputing = true;
                // Walks the selected node's subtree in the database and writes one HTML file for
                // each document, mirroring books and folders as subfolders.
                this.outputHtml(selectName, conn, outputPath);
            }
            string path = Path.Combine(Application.StartupPath, "AppData\\CHM");
            // Compiles the staged HTML into the chosen .chm file, then opens it, before removing
            // the staging folder.
            ChmFile = new HtmlToChmClass(outputPath, ChmFileName, path);
            this.compiling = true;
            ChmFile.CreateCHM();
            ChmFile.RunChmFile(ChmFileName);
            Directory.Delete(outputPath, true);
            isReadOK = true;
        }

        /// <summary>
        /// 打开指定路径上的注册表
        /// </summary>
        /// <param name="root">注册表根目录</param>
        /// <param name="s">注册表路径</param>
        private Microsoft.Win32.RegistryKey OpenRegistryPath(Microsoft.Win32.RegistryKey root, string s)
        {

            // Turns the path into segments ended by '/'. For example
            // "/software/microsoft/windows/currentversion/explorer/shell folders" opens six nested
            // keys in turn, from "software" to "shell folders".
            s = s.Remove(0, 1) + "/"; //shell folders delete front / and add / in tail
            while (s.IndexOf("/") != -1)
            {
                root = root.OpenSubKey(s.Substring(0, s.IndexOf("/")));
                s = s.Remove(0, s.IndexOf("/") + 1);
            }
            return root;
        }

        /// <summary>
        /// 递归地将指定根节点下的所有文本文件写入文件夹
        /// </summary>
        /// <param name="nodeName">节点名</param>
        /// <param name="conn">连接数据库字符串</param>
        /// <param name="outputPath">输出的文件夹</param>
        private void outputHtml(string nodeName, OleDbConnection conn, string outputPath)
        {

            // Reads the node's title, content and type; a name with no row writes nothing and the
            // subtree stops there.
            string cmdText = "Select [text], [document],[type] From [node] Where [name]='" + nodeName + "'";
            DataTable sDB = new DataTable();

            myDBO.Selects(conn, cmdText, ref sDB);
            if (sDB.Rows.Count > 0)
            {
                // ASCII characters such as '#', '+', '?', '%', '/', '&', '=', '.' and ':' become
                // their full-width forms. For example the title "C#/C++ v1.0" becomes "C＃／C＋＋
                // v1．0.html". Replacing '.' means only the added ".html" counts as an extension
                // later.
                string fileName = sDB.Rows[0][0].ToString().Replace("#", "＃").Replace("+", "＋").Replace("?", "？").Replace("%", "％").Replace("/", "／").Replace("&", "＆").Replace("=", "＝").Replace(".", "．").Replace(":", "：") + ".html";
                if ((sDB.Rows[0][2].ToString() != "Book") && (sDB.Rows[0][2].ToString() != "Folder"))
                {
                    int i = 1;
                    // A numbered suffix goes before ".html" until the name is free in this folder,
                    // since two sibling documents may share a title.
                    string title = Path.GetFileNameWithoutExtension(fileName);
                    // For example, if "Intro.html" exists, the next sibling titled Intro is
                    // written as "Intro(1).html", then "Intro(2).html".
                    while (File.Exists(Path.Combine(outputPath, fileName)))
                    {
                        fileName = title + "(" + i + ").html";
                        i++;
                    }
                    DocumentType dt = Kernel.DocumentTypeFromString(sDB.Rows[0][2].ToString());
                    string writeContent;

                    // Code, English and RTF documents store RTF and are converted to HTML; other
                    // documents are written as their stored content.
                    if (dt == DocumentType.CodeTextBox || dt == DocumentType.EnglishTextBox || dt == DocumentType.RichTextBox)
                    {
                        this.r2h = new Rtf2Html.Rtf2Html();
                        r2h.rtf = sDB.Rows[0][1].ToString();
                        r2h.CurrentFile = fileName;
                        // Raised only around reading r2h.html, so timer2 shows per-file conversion
                        // progress while that runs.
                        this.isRtf2Html = true;
                        writeContent = r2h.html;
                        this.isRtf2Html = false;
                    }
                    else
                    {
                        writeContent = sDB.Rows[0][1].ToString();
                    }

                    File.WriteAllLines(Path.Combine(outputPath, fileName), new string[] { writeContent });
                    CHMFileCount++;
                }
                else//book or folder
                {
                    // Lists the node's children, excluding the self-referencing root row that
                    // would otherwise make the recursion visit itself.
                    cmdText = "Select [name] from node where [father]='" + nodeName + "' and [name]<>[father]";
                    sDB.Clear();
                    // Rows and columns are both cleared so the reused table holds only this
                    // query's [name] column at index 0.
                    sDB.Columns.Clear();
                    myDBO.Selects(conn, cmdText, ref sDB);

                    if (sDB.Rows.Count > 0)
                    {
                        // Children go into a subfolder named after the book or folder title,
                        // without ".html"; a book or folder with no children produces no folder.
                        string path = Path.Combine(outputPath, Path.GetFileNameWithoutExtension(fileName));
                        if (!Directory.Exists(path))
                            Directory.CreateDirectory(path);
                        for (int i = 0; i < sDB.Rows.Count; ++i)
                        {
                            outputHtml(sDB.Rows[i][0].ToString(), conn, path);
                        }
                    }
                }
            }

        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // During compilation, a "CHM" value shows a general compile message; any other value
            // names the file in progress as "count/total", for example "(3/12)". Clearing
            // outputing makes the compile message win on later ticks.
            if (this.compiling)
            {
                if (ChmFile.dealwithFile == "CHM")
                {
                    loadform.setText("正在编译电子书，请稍后……");
                }
                else
                {
                    loadform.setText("正在创建 " + ChmFile.dealwithFile + "(" + ChmFile.count + "/" + this.CHMFileCount + ")");
                }
                this.outputing = false;
            }
            if (this.outputing)
            {
                if (isRtf2Html)
                {
                    loadform.setText("正在把“" + r2h.CurrentFile + "”\r\n     从Rtf 转化为 Html 文件…" + r2h.CurrentIndex + "/" + r2h.TotalIndex);
                }
                else
                {
                    loadform.setText("正在创建 HTML文件(" + CHMFileCount + ")");
                }
            }

            // Closing the form here also runs loadform_FormClosing, and lets the ShowDialog in the
            // export handler return.
            if (isReadOK)
            {
                compiling = false;
                loadform.Close();
                isReadOK = false;
            }
        }

        /// <summary>
        /// 统一页面访问方式，若要访问一个页面所以在touched history中加入记录
        /// </summary>
        /// <param name="pageType">页面类型</param>
        /// <param name="arg">参数，对于文档而言，是treenode对象；互联网而言，是URL地址；</param>
        /// <param name="WriteHistory">是否浏览历史记录</param>
        public void RunPage(PageType pageType, object arg, bool WriteHistory)
        {
            // Only Document, Internet and SearchDatabaseResult are shown; any other PageType
            // returns before history is touched.
            switch (pageType)
            {
                case PageType.Document:
                    ShowUserDocument((TreeNode)arg);
                    break;
                case PageType.Internet:
                    ShowInternetPage((string)arg);
                    break;
                case PageType.SearchDatabaseResult:
                    ShowSearchList((string)arg);
                    break;
                default:
                    return;
            }
            // Back and forward navigation pass false, so replaying a history entry does not add a
            // new one.
            if (WriteHistory)
            {
                Kernel.CreateHistory(new HistoryData(pageType, arg));
                this.UpdateButton();
            }
        }

        /// <summary>
        /// 显示指定节点下对应的文件
        /// </summary>
        /// <param name="theNode">需要显示的节点</param>
        public void ShowUserDocument(TreeNode theNode)
        {
            // An open document just brings its existing tab to the front, so no second tab is
            // opened for the same node.
            if (Kernel.Documents[theNode.Name].IsOpen)//已经打开
            {
                mutiWebbrowser1.SelectedTabPage = mutiWebbrowser1.GetTabPage("TabPage" + theNode.Name);
            }
            else
            {
                // Only content types open a tab; books and folders fall through and nothing
                // happens.
                if (Kernel.Documents[theNode.Name].Type == DocumentType.TextBox ||
                    Kernel.Documents[theNode.Name].Type == DocumentType.CodeTextBox ||
                    Kernel.Documents[theNode.Name].Type == DocumentType.EnglishTextBox ||
                    Kernel.Documents[theNode.Name].Type == DocumentType.RichTextBox ||
                    Kernel.Documents[theNode.Name].Type == DocumentType.WebBrowser ||
                    Kernel.Documents[theNode.Name].Type == DocumentType.Mail)
                {
                    if (Kernel.Documents[theNode.Name].ProtectedType == ProtectedType.DES)
                    {
                        DecyDoc de = new DecyDoc(theNode, Kernel.Documents[theNode.Name].DocumentText);
                        de.Tag = this;
                        // The tab opens only if the dialog succeeded and the document's protection
                        // has left DES; the decrypted text is taken from
                        // Kernel.DeCypherDocumentText and emptied right after use.
                        if (de.ShowDialog(this) == DialogResult.OK)//解密
                        {
                            if (Kernel.Documents[theNode.Name].ProtectedType != ProtectedType.DES)
                            {
                                // Index 9 is the "document--pencil.png" entry, used for both
                                // states while the tab is open; mutiWebbrowser1_AfterRemoveTabPage
                                // restores the IconId pair on close.
                                theNode.ImageIndex = 9;//修改图标
                                theNode.SelectedImageIndex = 9;
                                mutiWebbrowser1.AddTab("TabPage" + theNode.Name, theNode.Text, Kernel.Documents[theNode.Name].Type, Kernel.DeCypherDocumentText);
                                Kernel.DeCypherDocumentText = string.Empty;// 清除临时储存器中的内容
                            }
                        }
                    }
                    else
                    {
                        theNode.ImageIndex = 9;//修改图标
                        theNode.SelectedImageIndex = 9;
                        mutiWebbrowser1.AddTab("TabPage" + theNode.Name, theNode.Text, Kernel.Documents[theNode.Name].Type, Kernel.Documents[theNode.Name].DocumentText);
                    }
                }
            }
        }

        /// <summary>
        /// 显示一个互联网上的地址
        /// </summary>
        /// <param name="url"></param>
        public void ShowInternetPage(string url)
        {
            try//尝试转到相关地址
            {
                // The tab is keyed "NonNode" plus the URL, so AfterRemoveTabPage never maps it
                // back to a tree node; exceptions are swallowed and no tab opens.
                this.mutiWebbrowser1.AddTab("NonNode" + url, url, DocumentType.Internet, mutiWebbrowser1.BrowserWebPage);//网页
            }
            catch
            {
            }

        }

        /// <summary>
        /// 显示搜索节点表后的结果
        /// </summary>
        /// <param name="keyWord">搜索关键字</param>
        public void ShowSearchList(string keyWord)
        {
            // Books and folders are excluded. The two positional '?' markers are bound in order to
            // the [document] and [text] LIKE tests, and the aliases name the result columns.
            string cmdText = "SELECT [name],[text] as documentName,[modifytime] as ModifyTime FROM [node] where type<>'Book' AND type<>'Folder' And ([document] LIKE ? OR [text] LIKE ?)";
            DataTable MatchedDT = new DataTable();

            try
            {
                using (OleDbConnection conn = new OleDbConnection(myDBO.connectionString))
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmdText, conn))
                {
                    // OleDb parameters bind by position, not by name, so both are added in marker
                    // order, each wrapped in '%' for a substring match.
                    adapter.SelectCommand.Parameters.AddWithValue("?", "%" + keyWord + "%");
                    adapter.SelectCommand.Parameters.AddWithValue("?", "%" + keyWord + "%");
                    adapter.Fill(MatchedDT);
                }
            }
            catch
            {
                // Any query failure leaves no search tab, with no message to the user.
                return;
            }
            mutiWebbrowser1.AddSearchList(keyWord, MatchedDT);
        }

        /// <summary>
        /// 历史浏览记录
        /// </summary>
        public void UpdateButton()
        {
            // Both flags come straight from the history state in Kernel, so this must run after
            // each history change.
            this.NextPageEnable = Kernel.CanGoFore;
            this.LastPageEnable = Kernel.CanGoBack;

            // Repaints the form without invalidating child controls, so the new back and forward
            // states show.
            this.Invalidate(false);
        }

        /// <summary>
        /// 回退按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_LastPage_Click(object sender, EventArgs e)
        {
            if (this.LastPageEnable)
            {
                // The state is read from history before replay; RunPage is called without writing
                // history so the back and forward stacks stay intact.
                HistoryData hd = Kernel.GetBack();
                UpdateButton();
                this.RunPage(hd.PageType, hd.Arg, false);
            }
        }

        /// <summary>
        /// 向前按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_NextPage_Click(object sender, EventArgs e)
        {
            if (this.NextPageEnable)
            {
                HistoryData hd = Kernel.GetFore();
                UpdateButton();
                this.RunPage(hd.PageType, hd.Arg, false);
            }
        }

        /// <summary>
        /// 单点某节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void smileTreeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click on a book or folder toggles it open or closed; expanding it
                // triggers the lazy load in BeforeExpand.
                if (Kernel.Documents[e.Node.Name].Type == DocumentType.Book || Kernel.Documents[e.Node.Name].Type == DocumentType.Folder)
                {
                    if (e.Node.IsExpanded == false)
                    {
                        e.Node.Expand();
                    }
                    else
                    {
                        e.Node.Collapse();
                    }
                }
                else
                {
                    this.RunPage(PageType.Document, e.Node, true);
                    // The tree view is told which node's document is now shown.
                    smileTreeView1.ShowNodeName = e.Node.Name;
                }

            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The temp folder is removed again with errors ignored, covering the case where
            // FormClosing's Kernel.DeleteDir left it behind.
            if (Directory.Exists(Application.StartupPath + "\\AppData\\Temp"))
            {
                try
                {
                    Directory.Delete(Application.StartupPath + "\\AppData\\Temp", true);
                }
                catch
                {

                }
            }
        }

        private void mutiWebbrowser1_AfterAddTabPage(object sender, CancelEventArgs e)
        {
            // Any added tab hides the calendar; it returns only when the tab count drops to zero.
            smileCalendar1.Visible = false;
        }

        private void mutiWebbrowser1_AfterSelectedTabPageChanged(object sender, EventArgs e)
        {
            // The tab prefixes "TabPage", "NonNode" and "Search:" are all 7 characters long. For a
            // web tab this therefore yields the URL rather than a node name.
            smileTreeView1.ShowNodeName = sender.ToString().Substring(7);
        }

        /// <summary>
        /// 打开设置菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialog is shown modally.
            Configure con = new Configure();
            con.ShowDialog();
        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            if (this.toolsBar1.Disposing || this.toolsBar1 != null)
            {
                // Keeps the toolbar 28 pixels narrower than the form, matching the size
                // ToolsVisible gives it.
                toolsBar1.Size = new System.Drawing.Size(this.Width - 28, 24);
            }
        }

        public void InsertHtml(WebBrowser webBrowser)
        {
            InsertHtmlForm insert = new InsertHtmlForm();
            // The target browser is passed to the dialog through Tag; the dialog is modal over
            // this form.
            insert.Tag = webBrowser;
            insert.ShowDialog(this);
        }

        private void 关于SmileBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both the search menu and the configure menu items open this same About dialog.
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }

        private void smileTreeView1_MouseUp(object sender, MouseEventArgs e)
        {
        }
    }
}
