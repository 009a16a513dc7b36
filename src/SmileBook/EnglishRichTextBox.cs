/*
 * Wraps a read-only RichTextBox that can be switched into edit mode from its context menu, and
 * offers English word completions from an OLE DB table while the user types. Each text change
 * takes the fragment from the last space to the caret, fills the shared DataTable with matches and
 * shows them in a floating list. Space in KeyDown replaces the fragment with the selected word.
 * Key handlers also capitalise words after ". ", "! " or "? ", and move a space typed before , . ?
 * ; to after the mark. The edit/save toggle writes the RTF through FileClass and flags the
 * matching Kernel.Documents entry; the connection opened in the constructor lives until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;

namespace SmileBook
{
    public class EnglishRichTextBox : UserControl 
    {
        private static string _connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=|DataDirectory|\\AppData\\SmileEnglish.CAB;Jet OLEDB:Database Password=<DB_PASSWORD>;";
        private string findword = "";
        /// <summary>
        /// Position of the last hit for findword; -1 means the next FindWord call searches from the
        /// start of the text.
        /// </summary>
        private int findIndex = -1;

        OleDbConnection conn = new OleDbConnection(_connectionString);
        /// <summary>
        /// Set after a completion is inserted and cleared by any non-Space key down; while it
        /// holds, TextChanged only hides the list and does no lookup.
        /// </summary>
        private bool cancle;
        
        [System.Runtime.InteropServices.DllImportAttribute("user32", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg,
            int wParam, IntPtr lParam);
        /// <summary>
        /// WM_SETREDRAW with wParam 0 stops the box repainting and 1 resumes it; BeginPaint and
        /// EndPaint wrap select-then-replace steps so the temporary selection is not drawn.
        /// </summary>
        private const int WM_SETREDRAW = 11;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                conn.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ListView previewWord;
        private ToolTip toolTip1;
        private ContextMenuStrip RichTextContextMenuStrip;
        private ToolStripMenuItem 编辑ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private ToolStripMenuItem 粘贴ToolStripMenuItem;
        private ToolStripMenuItem 剪切ToolStripMenuItem;
        private ToolStripMenuItem 撤销ToolStripMenuItem;
        private ToolStripMenuItem 复制ToolStripMenuItem;
        private ToolStripMenuItem 全选ToolStripMenuItem;
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.RichTextContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.剪切ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewWord = new System.Windows.Forms.ListView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.RichTextContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.ContextMenuStrip = this.RichTextContextMenuStrip;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(356, 325);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
            this.richTextBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.richTextBox1_PreviewKeyDown);
            this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
            this.richTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyUp);
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // RichTextContextMenuStrip
            // 
            this.RichTextContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.编辑ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.粘贴ToolStripMenuItem,
            this.剪切ToolStripMenuItem,
            this.撤销ToolStripMenuItem,
            this.复制ToolStripMenuItem,
            this.全选ToolStripMenuItem});
            this.RichTextContextMenuStrip.Name = "textContextMenuStrip";
            this.RichTextContextMenuStrip.Size = new System.Drawing.Size(99, 158);
            this.RichTextContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.RichTextContextMenuStrip_Opening_1);
            this.RichTextContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.RichTextContextMenuStrip_Opening);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Visible = false;
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Visible = false;
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // 剪切ToolStripMenuItem
            // 
            this.剪切ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.剪切ToolStripMenuItem.Name = "剪切ToolStripMenuItem";
            this.剪切ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.剪切ToolStripMenuItem.Text = "剪切";
            this.剪切ToolStripMenuItem.Visible = false;
            this.剪切ToolStripMenuItem.Click += new System.EventHandler(this.剪切ToolStripMenuItem_Click);
            // 
            // 撤销ToolStripMenuItem
            // 
            this.撤销ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.撤销ToolStripMenuItem.Name = "撤销ToolStripMenuItem";
            this.撤销ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.撤销ToolStripMenuItem.Text = "撤销";
            this.撤销ToolStripMenuItem.Visible = false;
            this.撤销ToolStripMenuItem.Click += new System.EventHandler(this.撤销ToolStripMenuItem_Click);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // previewWord
            // 
            this.previewWord.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.previewWord.BackColor = System.Drawing.Color.AliceBlue;
            this.previewWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewWord.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.previewWord.FullRowSelect = true;
            this.previewWord.HideSelection = false;
            this.previewWord.HoverSelection = true;
            this.previewWord.Location = new System.Drawing.Point(80, 91);
            this.previewWord.Margin = new System.Windows.Forms.Padding(0);
            this.previewWord.MultiSelect = false;
            this.previewWord.Name = "previewWord";
            this.previewWord.ShowGroups = false;
            this.previewWord.Size = new System.Drawing.Size(153, 27);
            this.previewWord.TabIndex = 2;
            this.previewWord.UseCompatibleStateImageBehavior = false;
            this.previewWord.View = System.Windows.Forms.View.List;
            this.previewWord.Visible = false;
            this.previewWord.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.previewWord_ItemSelectionChanged);
            // 
            // EnglishRichTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.previewWord);
            this.Controls.Add(this.richTextBox1);
            this.Name = "EnglishRichTextBox";
            this.Size = new System.Drawing.Size(356, 325);
            this.RichTextContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Must be paired with EndPaint on the same box, or the box stays frozen.
        /// </summary>
        private void BeginPaint(RichTextBox richTextBox)
        {
            SendMessage(richTextBox.Handle, WM_SETREDRAW, 0, System.IntPtr.Zero);
        }

        private void EndPaint(RichTextBox richTextBox)
        {
            SendMessage(richTextBox.Handle, WM_SETREDRAW, 1, System.IntPtr.Zero);
            // Re-enabling redraw does not repaint by itself, so Refresh shows the changes made
            // while drawing was off.
            richTextBox.Refresh();
        }
        #endregion

        public void FindWord(string word)
        {
            // A new search word restarts from the top. Repeating the same word continues after the
            // last hit. After a miss, findIndex is -1, so the next call starts over.
            if (findword != word)
            {
                findword = word;
                findIndex = -1;
            }
            if (findIndex == -1)
            {
                // Focuses the box before the first search so the found range is shown as a
                // selection.
                richTextBox1.Select();
                findIndex = richTextBox1.Find(word);
                if (findIndex != -1)
                    richTextBox1.Select(findIndex, word.Length);
            }
            else
            {
                // Starts one past the previous hit so the same match is not found again.
                findIndex = richTextBox1.Find(word, findIndex + 1, RichTextBoxFinds.None);
                if (findIndex != -1)
                {
                    richTextBox1.Select(findIndex, word.Length);
                }
                else
                {
                    MessageBox.Show("已搜索到文档末端");
                }

            }
        }
        private int lastKey = -1;
        public EnglishRichTextBox(string nodeName)
        {
            InitializeComponent();
            _NodeName = nodeName;
            // Opened once here and kept open for every suggestion lookup this control makes, until
            // the control is disposed.
            conn.Open();

        }
        string _NodeName;
        public string NodeName
        {
            get {

                return _NodeName; 
            }
        }
        /// <summary>
        /// Fragment last looked up in TextChanged; KeyDown uses its length to select the text that
        /// a completion replaces.
        /// </summary>
        string word = "";
        /// <summary>
        /// Cleared by Backspace key down and restored on key up, so the TextChanged caused by a
        /// deletion opens no list.
        /// </summary>
        bool showIntellisense = true;
        /// <summary>
        /// Holds the current suggestions with columns word and about; Translator reads the about
        /// column for the tooltip.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        public override string Text
        {
            // Reapplies the box's own font to the whole text after loading it, and leaves all text
            // selected.
            set
            {
                richTextBox1.Text = value;
                richTextBox1.SelectAll();
                richTextBox1.SelectionFont = richTextBox1.Font;
            }
            get
            {
                return richTextBox1.Text;
            }
        }
        public string Rtf
        {
            set
            {
                richTextBox1.Rtf = value;
               
            }
            get
            {
                return richTextBox1.Rtf;

            }
        }
        
        /// <summary>
        /// Appends up to 8 rows whose word equals the prefix or starts with it, ordered by word;
        /// the caller clears dt first because Fill adds to existing rows. Example: prefix "app"
        /// binds "app" and "app%". OLE DB binds ? parameters by position, so the add order matters
        /// and the names do not. Returns false only on OleDbException; zero rows still returns
        /// true.
        /// </summary>
        private bool SelectWords(string prefix)
        {
            try
            {
                using (OleDbCommand command = new OleDbCommand("select top 8 word,about from English where word=? or word LIKE ? order by word ", conn))
                {
                    command.Parameters.AddWithValue("@word", prefix);
                    command.Parameters.AddWithValue("@pattern", prefix + "%");
                    using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                    {
                        adapter.Fill(dt);
                    }
                }
                return true;
            }
            catch (OleDbException)
            {
                return false;
            }
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (cancle)
            {
                previewWord.Visible = false;
                return;
            }
            if (showIntellisense && richTextBox1.TextLength > 0)
            {
                // The word looked up is the one just typed, from the last space before the caret.
                int deIndex = richTextBox1.Text.LastIndexOf(' ', Math.Max(0, richTextBox1.SelectionStart - 1));
                // True only when at least one character lies between the space and the caret.
                // Example: text "an app", caret 6: the space is at 2, 2 < 5, so word =
                // Substring(3, 3) = "app". With no space, deIndex is -1 and the fragment starts at
                // 0; right after a space the list is hidden.
                if (deIndex < richTextBox1.SelectionStart - 1)
                {
                    word = richTextBox1.Text.Substring(deIndex + 1, richTextBox1.SelectionStart - deIndex - 1);
                    dt.Clear();
                    if (SelectWords(word) && dt.Rows.Count > 0)
                    {
                        previewWord.Items.Clear();
                        // 18 pixels per row plus 20, for at most 10 rows; 3 rows give 74.
                        previewWord.Height = Math.Min(10, dt.Rows.Count) * 18 + 20;
                        for (int i = 0; i < dt.Rows.Count && i < 10; i++)
                        {
                            previewWord.Items.Add(dt.Rows[i][0].ToString());
                        }
                        // Moves left about 7 pixels per fragment character so the list starts near
                        // the word's start, and 56 pixels below the caret.
                        previewWord.Location = new System.Drawing.Point(richTextBox1.GetPositionFromCharIndex(richTextBox1.SelectionStart).X - word.Length * 7 + 3, richTextBox1.GetPositionFromCharIndex(richTextBox1.SelectionStart).Y + 56);
                        toolTip1.Active = true;
                        previewWord.Visible = true;
                        // Gives Space an item to insert, and raises ItemSelectionChanged, which
                        // shows the first tooltip.
                        previewWord.Items[0].Selected = true;

                    }
                    else
                    {
                        previewWord.Visible = false;
                        toolTip1.Active = false;
                    }
                }
                else
                {
                    previewWord.Visible = false;
                    toolTip1.Active = false;

                }
            }
        }

        private void richTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                if (previewWord.Visible)
                {
                    BeginPaint(richTextBox1);
                    // The replacement takes the word.Length characters before the caret, which is
                    // the same fragment TextChanged looked up.
                    richTextBox1.Select(richTextBox1.SelectionStart - word.Length, word.Length);
                    string signreg = "";
                    string inputword = previewWord.SelectedItems[0].Text;
                    // Reads the two characters before the fragment; a word at the very start of
                    // the text is capitalised too. Example: "Hi. app" with "apple" chosen becomes
                    // "Hi. Apple".
                    if (richTextBox1.SelectionStart > 1)
                    {
                        signreg = richTextBox1.Text.Substring(richTextBox1.SelectionStart - 2, 2);
                        if (signreg == ". " || signreg == "! " || signreg == "? ")
                        {
                            inputword = inputword.Substring(0, 1).ToUpper() + inputword.Substring(1, inputword.Length - 1);
                        }
                    }
                    else if (richTextBox1.SelectionStart == 0)
                    {
                        inputword = inputword.Substring(0, 1).ToUpper() + inputword.Substring(1, inputword.Length - 1);
                    }
                    richTextBox1.SelectedText = inputword;

                    EndPaint(richTextBox1);
                    e.Handled = true;
                    // Stays set until a key other than Space goes down, so the TextChanged events
                    // raised by this Space only hide the list.
                    cancle = true;

                    previewWord.Visible = false;
                    toolTip1.Active = false;
                }
                // Also runs right after an insertion, since the list is hidden by then. Example:
                // "end. word" with the caret at 9: the space is at 4, the two characters at 3 are
                // ". ", so "word" becomes "Word". deIndex > 1 keeps deIndex - 1 inside the text.
                if (!previewWord.Visible && richTextBox1.SelectionStart > 0)
                {
                    int deIndex = richTextBox1.Text.LastIndexOf(' ', richTextBox1.SelectionStart - 1);
                    if (deIndex > 1)
                    {
                        string inputword = richTextBox1.Text.Substring(deIndex + 1, richTextBox1.SelectionStart - deIndex - 1);
                        string signreg = richTextBox1.Text.Substring(deIndex - 1, 2);
                        if (inputword.Length > 0 && (signreg == ". " || signreg == "! " || signreg == "? "))
                        {
                            inputword = inputword.Substring(0, 1).ToUpper() + inputword.Substring(1, inputword.Length - 1);
                            BeginPaint(richTextBox1);
                            richTextBox1.Select(deIndex + 1, inputword.Length);
                            richTextBox1.SelectedText = inputword;
                            EndPaint(richTextBox1);
                        }
                    }
                }
            }
            else
                cancle = false;
            // PreviewKeyDown has already moved the list selection; marking Up/Down handled keeps
            // the keys for the list while it is shown.
            if (previewWord.Visible)
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.Back && showIntellisense)
                showIntellisense = false;
            lastKey = e.KeyValue;
        }

        private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void previewWord_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {

            if (previewWord.Visible && previewWord.SelectedItems.Count > 0)
            {
                // Shows the word's about text to the right of the list, about 17 pixels lower for
                // each item index.
                toolTip1.Show(Translator(previewWord.SelectedItems[0].Text), previewWord, previewWord.Width, previewWord.SelectedItems[0].Index * 17);
            }
        }
        private void richTextBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (previewWord.Visible)
            {
                if (e.KeyCode == Keys.Down)
                {
                    // Clamped to the last item, and to the first for Up, so repeated presses stay
                    // on the ends.
                    previewWord.Items[Math.Min(previewWord.SelectedItems[0].Index + 1, previewWord.Items.Count - 1)].Selected = true;
                }
                if (e.KeyCode == Keys.Up)
                {
                    previewWord.Items[Math.Max(previewWord.SelectedItems[0].Index - 1, 0)].Selected = true;
                }
            }
        }
        /// <summary>
        /// Linear search of the current suggestions for an exact match; returns a fixed message
        /// string when the word is not in dt.
        /// </summary>
        private string Translator(string word)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][0].ToString() == word)
                    return dt.Rows[i][1].ToString();
            }
            return "出错啦！";
        }

        private void richTextBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (!showIntellisense)
                showIntellisense = true;
            // Runs after the character is already in the text, so the check looks at the two
            // characters before the caret.
            if (e.KeyCode == Keys.Oemcomma)
            {
                // Runs on key up, so the punctuation is already in the text. A space followed by
                // the mark is swapped into the mark followed by a space. Example: "word ," becomes
                // "word, ". The key's other character ("<", ">", "/", ":") is left as typed.
                if (richTextBox1.SelectionStart > 1 && richTextBox1.Text.Substring(richTextBox1.SelectionStart - 2, 2) == " ,")
                {
                    BeginPaint(richTextBox1);
                    richTextBox1.Select(richTextBox1.SelectionStart - 2, 2);
                    richTextBox1.SelectedText = ", ";
                    EndPaint(richTextBox1);
                }
            }
            else if (e.KeyCode == Keys.OemPeriod)
            {
                if (richTextBox1.SelectionStart > 1 && richTextBox1.Text.Substring(richTextBox1.SelectionStart - 2, 2) == " .")
                {
                    BeginPaint(richTextBox1);
                    richTextBox1.Select(richTextBox1.SelectionStart - 2, 2);
                    richTextBox1.SelectedText = ". ";
                    EndPaint(richTextBox1);

                }
            }
            else if (e.KeyCode == Keys.OemQuestion)
            {
                if (richTextBox1.SelectionStart > 1 && richTextBox1.Text.Substring(richTextBox1.SelectionStart - 2, 2) == " ?")
                {
                    BeginPaint(richTextBox1);
                    richTextBox1.Select(richTextBox1.SelectionStart - 2, 2);
                    richTextBox1.SelectedText = "? ";
                    EndPaint(richTextBox1);
                }
            }
            else if (e.KeyCode == Keys.OemSemicolon)
            {
                if (richTextBox1.SelectionStart > 1 && richTextBox1.Text.Substring(richTextBox1.SelectionStart - 2, 2) == " ;")
                {
                    BeginPaint(richTextBox1);
                    richTextBox1.Select(richTextBox1.SelectionStart - 2, 2);
                    richTextBox1.SelectedText = "; ";
                    EndPaint(richTextBox1);
                }
            }
        }

        /// <summary>
        /// The item's caption holds the mode: when it reads 编辑 the box becomes editable and the
        /// caption changes to 保存; otherwise the RTF is saved under NodeName and the box returns to
        /// read-only. Parent.Name.Substring(7) drops the seven-character "TabPage" prefix to get
        /// the Kernel.Documents key.
        /// </summary>
        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (编辑ToolStripMenuItem.Text == "编辑")
            {
                richTextBox1.ReadOnly = false;
                编辑ToolStripMenuItem.Text = "保存";
                撤销ToolStripMenuItem.Visible = true;
                剪切ToolStripMenuItem.Visible = true;
                粘贴ToolStripMenuItem.Visible = true;
                删除ToolStripMenuItem.Visible = true;
                if (this.Parent != null)
                {
                    Kernel.Documents[this.Parent.Name.Substring(7)].IsEdit = true;
                }

            }
            else
            {
                FileClass.SaveDocument(NodeName, richTextBox1.Rtf);
                richTextBox1.ReadOnly = true;
                编辑ToolStripMenuItem.Text = "编辑";
                撤销ToolStripMenuItem.Visible = false;
                剪切ToolStripMenuItem.Visible = false;
                粘贴ToolStripMenuItem.Visible = false;
                删除ToolStripMenuItem.Visible = false;
                if (this.Parent != null)
                {
                    Kernel.Documents[this.Parent.Name.Substring(7)].IsEdit = false;
                }
            }

        }
        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Old text length, used after reformatting to select from one character before the old
            // end through the new end. Example: 10 characters plus 5 pasted gives Select(9, 6).
            int beginIndex = richTextBox1.TextLength;
            richTextBox1.Paste();
            // Reapplying the box font to all text puts pasted content in the control's font.
            richTextBox1.SelectAll();
            richTextBox1.SelectionFont = richTextBox1.Font;
            if (beginIndex > 0)
                richTextBox1.Select(beginIndex - 1, richTextBox1.TextLength - (beginIndex - 1));
            else
                richTextBox1.Select(beginIndex, richTextBox1.TextLength - (beginIndex));
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectedText = "";
        }

        /// <summary>
        /// Recomputed on every opening: copy needs a selection; cut and delete need a selection and
        /// an editable box; paste needs an editable box and text, an image or a file list on the
        /// clipboard.
        /// </summary>
        private void RichTextContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (richTextBox1.SelectedText.Length > 0)
            {
                复制ToolStripMenuItem.Enabled = true;
            }
            else
            {
                复制ToolStripMenuItem.Enabled = false;
            }
            if (richTextBox1.SelectedText.Length > 0 && !richTextBox1.ReadOnly)
            {
                删除ToolStripMenuItem.Visible = true;
                剪切ToolStripMenuItem.Visible = true;
            }
            else
            {
                删除ToolStripMenuItem.Visible = false;
                剪切ToolStripMenuItem.Visible = false;
            }
            if ((Clipboard.ContainsText() || Clipboard.ContainsImage() || Clipboard.ContainsFileDropList()) && !richTextBox1.ReadOnly)
            {
                粘贴ToolStripMenuItem.Visible = true;
            }
            else
            {
                粘贴ToolStripMenuItem.Visible = false;
            }
        }

        private void 剪切ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.Cut();
        }

        private void 撤销ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.Undo();
        }

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.Copy();
        }

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            richTextBox1.SelectAll();
        }

        /// <summary>
        /// Shows 编辑 only when the parent's name starts with "TabPage" and that document's
        /// ProtectedType is None; the check on the prefix keeps Substring(7) valid.
        /// </summary>
        private void RichTextContextMenuStrip_Opening_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.Parent != null && this.Parent.Name.IndexOf("TabPage") == 0 && Kernel.Documents[this.Parent.Name.Substring(7)].ProtectedType == ProtectedType.None)
            {
                编辑ToolStripMenuItem.Visible = true;
            }
            else
                编辑ToolStripMenuItem.Visible = false;
        }
    }
}
