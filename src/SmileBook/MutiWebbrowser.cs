using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using mshtml;

namespace SmileBook
{
    /// <summary>
    /// The pages MainForm shows, one tab each. A document's tab is keyed "TabPage" plus the node
    /// name, a web address's "NonNode" plus the address; both prefixes are 7 characters, which
    /// MainForm and ToolsBar strip with Substring(7). Each tab holds one editor, chosen by the
    /// DocumentType, directly on the page (SelectedControl). The events are raised with the tab's
    /// key as sender. flatTabControl1 is no tab stop: when a tab whose editor has the focus is
    /// closed, the focus moves on to the next tab stop, and under Mono a tab control taking it
    /// while its tab list is still being shortened fails.
    /// </summary>
    public partial class MutiWebbrowser : UserControl
    {
        /// <summary>
        /// Key prefix of a search-result list, 7 characters like the other two.
        /// </summary>
        private const string SearchListPrefix = "Search:";

        public event CancelEventHandler AfterAddTabPage;
        public event EventHandler AfterRemoveTabPage;
        public event EventHandler AfterSelectedTabPageChanged;

        public MutiWebbrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page a web-address tab shows until the address itself has loaded.
        /// </summary>
        public string BrowserWebPage
        {
            get { return "<html><body style=\"font-size:9pt;color:gray\">正在打开网页……</body></html>"; }
        }

        public TabPage SelectedTabPage
        {
            get { return flatTabControl1.SelectedTab; }
            set { flatTabControl1.SelectedTab = value; }
        }

        /// <summary>
        /// The editor of the selected tab, or null when no tab is open.
        /// </summary>
        public Control SelectedControl
        {
            get
            {
                if (SelectedTabPage == null || SelectedTabPage.Controls.Count == 0)
                    return null;
                return SelectedTabPage.Controls[0];
            }
        }

        /// <summary>
        /// Counted on the control collection, which already leaves out a page while its removal is
        /// being reported (the tab list drops it only afterwards).
        /// </summary>
        public int TabPagesCount
        {
            get { return flatTabControl1.Controls.Count; }
        }

        public TabPage GetTabPage(string key)
        {
            return flatTabControl1.TabPages[key];
        }

        public void SetTabpageText(string key, string text)
        {
            TabPage page = GetTabPage(key);
            if (page != null)
            {
                page.Text = text;
                page.ToolTipText = text;
            }
        }

        /// <summary>
        /// Opens a tab for the key, or selects it when it is open already, so a document never
        /// has two tabs.
        /// </summary>
        /// <param name="key">"TabPage" + node name, or "NonNode" + address</param>
        /// <param name="text">tab title</param>
        /// <param name="type">chooses the editor</param>
        /// <param name="content">the document as stored (RTF for the rich text types, HTML for
        /// web and mail documents); for a web address, the page shown while it loads</param>
        public void AddTab(string key, string text, DocumentType type, string content)
        {
            if (flatTabControl1.TabPages.ContainsKey(key))
            {
                SelectedTabPage = GetTabPage(key);
                return;
            }
            // The content goes in once the editor is on its shown page, so that the code box
            // numbers the lines it really shows.
            Control editor = CreateEditor(key, type);
            AddPage(key, text, editor);
            if (GetTabPage(key) != null)
                LoadContent(editor, type, content);
        }

        /// <summary>
        /// Closing a tab by any route (this method, the tab's close mark, RemoveByKey) ends in
        /// flatTabControl1_ControlRemoved. A key with no tab is ignored.
        /// </summary>
        public void RemoveTabPage(string key)
        {
            if (flatTabControl1.TabPages.ContainsKey(key))
            {
                flatTabControl1.TabPages.RemoveByKey(key);
            }
        }

        /// <summary>
        /// The content of an open tab, in the form its document stores it.
        /// </summary>
        public string GetDocumentCodeByName(string key)
        {
            Control editor = GetTabPage(key).Controls[0];
            if (editor is CodeRichTextBox)
                return ((CodeRichTextBox)editor).Rtf;
            if (editor is EnglishRichTextBox)
                return ((EnglishRichTextBox)editor).Rtf;
            if (editor is RichTextBox)
                return ((RichTextBox)editor).Rtf;
            if (editor is WebBrowser)
                return WebDocumentCode((WebBrowser)editor, key.Substring(7));
            return editor.Text;
        }

        public void FindInEnglishBox(string word)
        {
            ((EnglishRichTextBox)SelectedControl).FindWord(word);
        }

        public void FindInCodeBox(string word)
        {
            ((CodeRichTextBox)SelectedControl).FindWord(word);
        }

        /// <summary>
        /// Shows the rows found for keyWord ([name], documentName, ModifyTime) in a tab of their
        /// own; a repeated search refills its tab. Opening a row (double-click or Enter) opens the
        /// document through MainForm.ShowDocument.
        /// </summary>
        public void AddSearchList(string keyWord, DataTable dt)
        {
            ListView list = new ListView();
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.BorderStyle = BorderStyle.None;
            list.Columns.Add("文档", 240);
            list.Columns.Add("修改时间", 150);
            foreach (DataRow row in dt.Rows)
            {
                ListViewItem item = new ListViewItem(row["documentName"].ToString());
                item.Name = row["name"].ToString();
                item.SubItems.Add(row["ModifyTime"].ToString());
                list.Items.Add(item);
            }
            list.ItemActivate += new EventHandler(this.searchList_ItemActivate);

            string key = SearchListPrefix + keyWord;
            TabPage page = GetTabPage(key);
            if (page != null)
            {
                page.Controls.Clear();
                page.Controls.Add(list);
                SelectedTabPage = page;
            }
            else
            {
                AddPage(key, "搜索：" + keyWord, list);
            }
        }

        private void searchList_ItemActivate(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;
            if (list.SelectedItems.Count > 0)
            {
                ((MainForm)FindForm()).ShowDocument(list.SelectedItems[0].Name);
            }
        }

        private void AddPage(string key, string text, Control editor)
        {
            TabPage page = new TabPage(text);
            page.Name = key;
            page.ToolTipText = text;
            page.BackColor = Color.White;
            page.Controls.Add(editor);
            flatTabControl1.TabPages.Add(page);
            if (key.IndexOf("TabPage") == 0)
            {
                Kernel.Documents[key.Substring(7)].IsOpen = true;
            }
            // A handler that cancels takes the new tab away again.
            CancelEventArgs ce = new CancelEventArgs();
            if (AfterAddTabPage != null)
                AfterAddTabPage(key, ce);
            if (ce.Cancel)
            {
                RemoveTabPage(key);
                return;
            }
            SelectedTabPage = page;
        }

        /// <summary>
        /// The editor for a document type. The editors start read-only; their menus switch them
        /// to editing and save on the way back.
        /// </summary>
        private Control CreateEditor(string key, DocumentType type)
        {
            switch (type)
            {
                case DocumentType.TextBox:
                    TextBox textBox = new TextBox();
                    textBox.Multiline = true;
                    textBox.ReadOnly = true;
                    textBox.BackColor = Color.White;
                    textBox.BorderStyle = BorderStyle.None;
                    textBox.ScrollBars = ScrollBars.Vertical;
                    // Mono gives a TextBox a context menu of its own, which is shown before the
                    // strip; without it the strip is the menu, as on Windows.
                    textBox.ContextMenu = null;
                    textBox.ContextMenuStrip = this.textContextMenuStrip;
                    textBox.Dock = DockStyle.Fill;
                    return textBox;

                case DocumentType.CodeTextBox:
                    CodeRichTextBox codeBox = new CodeRichTextBox(key.Substring(7));
                    codeBox.Dock = DockStyle.Fill;
                    return codeBox;

                case DocumentType.EnglishTextBox:
                    EnglishRichTextBox englishBox = new EnglishRichTextBox(key.Substring(7));
                    englishBox.Dock = DockStyle.Fill;
                    return englishBox;

                case DocumentType.RichTextBox:
                    RichTextBox richTextBox = new RichTextBox();
                    richTextBox.ReadOnly = true;
                    richTextBox.BackColor = Color.White;
                    richTextBox.BorderStyle = BorderStyle.None;
                    richTextBox.ContextMenuStrip = this.richTextContextMenuStrip;
                    richTextBox.Dock = DockStyle.Fill;
                    return richTextBox;

                default://WebBrowser, Mail, Internet
                    WebBrowser webBrowser = new WebBrowser();
                    webBrowser.Dock = DockStyle.Fill;
                    if (type == DocumentType.WebBrowser)
                    {
                        webBrowser.IsWebBrowserContextMenuEnabled = false;
                        webBrowser.ContextMenuStrip = this.webContextMenuStrip;
                    }
                    return webBrowser;
            }
        }

        /// <summary>
        /// Puts the content in as its document stores it: RTF in the rich text editors, HTML in
        /// the browser.
        /// </summary>
        private void LoadContent(Control editor, DocumentType type, string content)
        {
            if (editor is CodeRichTextBox)
            {
                if (IsRtf(content))
                    ((CodeRichTextBox)editor).Rtf = content;
                else
                    editor.Text = content;
            }
            else if (editor is EnglishRichTextBox)
            {
                if (IsRtf(content))
                    ((EnglishRichTextBox)editor).Rtf = content;
                else
                    editor.Text = content;
            }
            else if (editor is RichTextBox)
            {
                if (IsRtf(content))
                    ((RichTextBox)editor).Rtf = content;
                else
                    editor.Text = content;
            }
            else if (editor is WebBrowser)
            {
                WebBrowser webBrowser = (WebBrowser)editor;
                if (type == DocumentType.Internet)
                {
                    // The address is opened once the waiting page has loaded.
                    webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webAddress_DocumentCompleted);
                    webBrowser.DocumentText = content;
                }
                else
                {
                    // The page as given is kept in Tag: it is the page for as long as the
                    // browser has produced no document of its own.
                    content = content.Replace("#SmileBookASP#", Application.StartupPath);
                    webBrowser.Tag = content;
                    webBrowser.DocumentText = content;
                }
            }
            else
            {
                editor.Text = content;
            }
        }

        /// <summary>
        /// A new document is stored empty, which is not RTF; it goes in as plain text.
        /// </summary>
        private static bool IsRtf(string content)
        {
            return content != null && content.StartsWith("{\\rtf");
        }

        private void webAddress_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser webBrowser = (WebBrowser)sender;
            webBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.webAddress_DocumentCompleted);
            webBrowser.Navigate(webBrowser.Parent.Name.Substring(7));
        }

        /// <summary>
        /// A web page's HTML as its document stores it. Screenshots inserted from AppData\Temp,
        /// which is deleted when the program closes, are copied to UserData\FileImages\(node),
        /// which is deleted with the node; the program folder is written as "#SmileBookASP#",
        /// put back when the document is opened (here and in DecyDoc).
        /// </summary>
        private string WebDocumentCode(WebBrowser webBrowser, string nodeName)
        {
            string html;
            if (webBrowser.Document == null || webBrowser.Document.Body == null)
            {
                html = (string)webBrowser.Tag;
            }
            else
            {
                html = webBrowser.Document.Body.Parent.OuterHtml;
            }
            string tempPath = Application.StartupPath + "\\AppData\\Temp";
            if (Directory.Exists(tempPath))
            {
                string imagePath = Application.StartupPath + "\\UserData\\FileImages\\" + nodeName;
                foreach (string file in Directory.GetFiles(tempPath))
                {
                    if (html.Contains(Path.GetFileName(file)))
                    {
                        Directory.CreateDirectory(imagePath);
                        File.Copy(file, Path.Combine(imagePath, Path.GetFileName(file)), true);
                    }
                }
                html = html.Replace("AppData\\Temp\\", "UserData\\FileImages\\" + nodeName + "\\").Replace("AppData/Temp/", "UserData/FileImages/" + nodeName + "/");
            }
            return html.Replace(Application.StartupPath, "#SmileBookASP#").Replace(Application.StartupPath.Replace('\\', '/'), "#SmileBookASP#");
        }

        /// <summary>
        /// Edit/save switch of an RTF document, from its menu and from ToolsBar's save button.
        /// </summary>
        public void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox richTextBox = (RichTextBox)SelectedControl;
            string nodeName = SelectedTabPage.Name.Substring(7);
            if (richTextBox.ReadOnly)
            {
                richTextBox.ReadOnly = false;
                Kernel.Documents[nodeName].IsEdit = true;
            }
            else
            {
                FileClass.SaveDocument(nodeName, richTextBox.Rtf);
                richTextBox.ReadOnly = true;
                Kernel.Documents[nodeName].IsEdit = false;
            }
            UpdateToolsBar();
        }

        /// <summary>
        /// Edit/save switch of a web document. MSHTML edits the page in place in design mode; on
        /// saving, the stored page is loaded again, which also ends design mode.
        /// </summary>
        public void 编辑WebBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WebBrowser webBrowser = (WebBrowser)SelectedControl;
            string nodeName = SelectedTabPage.Name.Substring(7);
            if (!Kernel.Documents[nodeName].IsEdit)
            {
                if (webBrowser.Document != null)
                {
                    ((IHTMLDocument2)webBrowser.Document.DomDocument).designMode = "On";
                }
                Kernel.Documents[nodeName].IsEdit = true;
            }
            else
            {
                string html = WebDocumentCode(webBrowser, nodeName);
                FileClass.SaveDocument(nodeName, html);
                html = html.Replace("#SmileBookASP#", Application.StartupPath);
                webBrowser.Tag = html;
                webBrowser.DocumentText = html;
                Kernel.Documents[nodeName].IsEdit = false;
            }
            UpdateToolsBar();
        }

        /// <summary>
        /// After the browser's Save As, the page written to the file is stored in its document
        /// too, so the two match.
        /// </summary>
        public void SaveAsed()
        {
            string nodeName = SelectedTabPage.Name.Substring(7);
            FileClass.SaveDocument(nodeName, WebDocumentCode((WebBrowser)SelectedControl, nodeName));
        }

        /// <summary>
        /// The formatting bar shows while the selected tab is an RTF or web document being edited.
        /// </summary>
        private void UpdateToolsBar()
        {
            MainForm mainForm = FindForm() as MainForm;
            if (mainForm == null)
                return;
            bool editing = false;
            if (SelectedTabPage != null && SelectedTabPage.Name.IndexOf("TabPage") == 0)
            {
                Document doc = Kernel.Documents[SelectedTabPage.Name.Substring(7)];
                editing = doc.IsEdit && (doc.Type == DocumentType.RichTextBox || doc.Type == DocumentType.WebBrowser);
            }
            mainForm.ToolsVisible = editing;
            if (editing)
            {
                mainForm.toolsBar1.RefreshButton();
            }
        }

        private void flatTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedTabPage != null && AfterSelectedTabPageChanged != null)
            {
                AfterSelectedTabPageChanged(SelectedTabPage.Name, e);
            }
            UpdateToolsBar();
        }

        /// <summary>
        /// Every closed tab passes here: its document is no longer open (nor edited). The tab
        /// control is still shortening its tab list at this point (its selected index still
        /// counts the page), so MainForm is told the key, and the toolbar follows the new
        /// selection, once the removal is over.
        /// </summary>
        private void flatTabControl1_ControlRemoved(object sender, ControlEventArgs e)
        {
            string key = e.Control.Name;
            if (key.IndexOf("TabPage") == 0)
            {
                Kernel.Documents[key.Substring(7)].IsOpen = false;
            }
            if (IsHandleCreated)
                BeginInvoke(new Action<string>(this.TabPageRemoved), key);
            else
                TabPageRemoved(key);
        }

        private void TabPageRemoved(string key)
        {
            if (IsDisposed)
                return;
            if (AfterRemoveTabPage != null)
                AfterRemoveTabPage(key, EventArgs.Empty);
            // Mono keeps the selected index when the selected tab is removed, neither showing the
            // tab now in its place nor raising SelectedIndexChanged: it is selected anew.
            int index = flatTabControl1.SelectedIndex;
            flatTabControl1.SelectedIndex = -1;
            flatTabControl1.SelectedIndex = index;
            UpdateToolsBar();
        }

        #region 文本文档菜单
        private void textContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            TextBox textBox = (TextBox)SelectedControl;
            // Editing is offered only for a document with ProtectedType None.
            编辑TextToolStripMenuItem.Visible = Kernel.Documents[SelectedTabPage.Name.Substring(7)].ProtectedType == ProtectedType.None;
            编辑TextToolStripMenuItem.Text = textBox.ReadOnly ? "编辑" : "保存";
            粘贴TextToolStripMenuItem.Visible = !textBox.ReadOnly;
            剪切TextToolStripMenuItem.Visible = !textBox.ReadOnly;
            删除TextToolStripMenuItem.Visible = !textBox.ReadOnly;
            清空TextToolStripMenuItem.Visible = !textBox.ReadOnly;
            复制TextToolStripMenuItem.Enabled = textBox.SelectionLength > 0;
        }

        /// <summary>
        /// Edit, or save and browse: MainForm.TextBoxToolWork switches the box, the document is
        /// saved on leaving edit mode.
        /// </summary>
        private void 编辑TextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)SelectedControl;
            string nodeName = SelectedTabPage.Name.Substring(7);
            if (textBox.ReadOnly)
            {
                ((MainForm)FindForm()).TextBoxToolWork("Edit");
                Kernel.Documents[nodeName].IsEdit = true;
            }
            else
            {
                ((MainForm)FindForm()).TextBoxToolWork("Browse");
                FileClass.SaveDocument(nodeName, textBox.Text);
                Kernel.Documents[nodeName].IsEdit = false;
            }
        }

        /// <summary>
        /// The other items carry their TextBoxToolWork order in Tag.
        /// </summary>
        private void TextOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((MainForm)FindForm()).TextBoxToolWork((string)((ToolStripItem)sender).Tag);
        }
        #endregion

        #region RTF文档菜单
        private void richTextContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            RichTextBox richTextBox = (RichTextBox)SelectedControl;
            编辑ToolStripMenuItem.Visible = Kernel.Documents[SelectedTabPage.Name.Substring(7)].ProtectedType == ProtectedType.None;
            编辑ToolStripMenuItem.Text = richTextBox.ReadOnly ? "编辑" : "保存";
            撤销ToolStripMenuItem.Visible = !richTextBox.ReadOnly;
            剪切ToolStripMenuItem.Visible = !richTextBox.ReadOnly;
            粘贴ToolStripMenuItem.Visible = !richTextBox.ReadOnly;
            复制ToolStripMenuItem.Enabled = richTextBox.SelectionLength > 0;
        }

        private void 撤销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((RichTextBox)SelectedControl).Undo();
        }

        private void 剪切ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((RichTextBox)SelectedControl).Cut();
        }

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((RichTextBox)SelectedControl).Copy();
        }

        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((RichTextBox)SelectedControl).Paste();
        }

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((RichTextBox)SelectedControl).SelectAll();
        }
        #endregion

        #region 网页文档菜单
        private void webContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            Document doc = Kernel.Documents[SelectedTabPage.Name.Substring(7)];
            编辑WebBrowserToolStripMenuItem.Visible = doc.ProtectedType == ProtectedType.None;
            编辑WebBrowserToolStripMenuItem.Text = doc.IsEdit ? "保存" : "编辑";
            // HTML goes in only while the page is being edited.
            插入HTMLToolStripMenuItem.Visible = doc.IsEdit;
        }

        private void 插入HTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((MainForm)FindForm()).InsertHtml((WebBrowser)SelectedControl);
        }
        #endregion
    }
}
