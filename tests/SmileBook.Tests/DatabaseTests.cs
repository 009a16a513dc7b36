/*
 * Drives the program's database jobs end to end. Each test builds a MainForm, fires its Load and
 * menu handlers through Reflect's Call as the menus would, then checks the tree, Kernel.Documents
 * and the rows myDBO reads back. The constructor deletes the database and settings files so Start
 * meets a first run. Restart repeats the shutdown steps without deleting anything, so only what
 * reached disk survives it. Kernel.Documents and myDBO's connection are shared statics, so every
 * test clears the collection and calls OpenConn(false) both on the way in and on the way out. The
 * last two tests use DocumentCollection and myDBO directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SmileBook;
using Xunit;
using static SmileBook.Tests.Reflect;

namespace SmileBook.Tests
{
    /// <summary>
    /// The database jobs, through MainForm's handlers (called by reflection as the menus call them)
    /// and the dialogs that read and write the database. Each test starts from no database file and
    /// no settings file, as a new user does.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// The database file sits beside the executable. Deleting it in the constructor is what
        /// lets StartsOnEmptyDatabase see Load create it afresh.
        /// </summary>
        private static readonly string DbFile = Path.Combine(Application.StartupPath, "SmileBook.mdb");
        private static readonly string IniPath = Path.Combine(Application.StartupPath, "SmileBook.ini");
        /// <summary>
        /// Every MainForm that Start makes is kept here, so Dispose can release all of them
        /// together.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();

        public DatabaseTests()
        {
            // OpenConn(false) comes before the deletes. It is the same call Restart makes when the
            // program closes.
            myDBO.OpenConn(false);
            File.Delete(DbFile);
            File.Delete(IniPath);
            // Kernel.Documents is static and outlives any form. Clearing it keeps an earlier
            // test's documents out of this test's tree and name lookups.
            Kernel.Documents.Clear();
        }

        public void Dispose()
        {
            foreach (Form f in forms)
                f.Dispose();
            // These are the same shutdown steps as Restart, leaving the shared connection and
            // collection as the next test's constructor expects them.
            myDBO.OpenConn(false);
            Kernel.Documents.Clear();
        }

        /// <summary>The program starting: a new MainForm and its Load.</summary>
        private MainForm Start()
        {
            MainForm f = new MainForm();
            forms.Add(f);
            // Load is invoked with the form as sender, as its own event would. Load fills the tree
            // from the database and, on a first run, leaves the database file in place.
            Call(f, "MainForm_Load", f, EventArgs.Empty);
            return f;
        }

        /// <summary>The program closing and starting again: only the database and the settings file remain.</summary>
        private MainForm Restart(MainForm f)
        {
            // Only the old form goes; the database and settings files stay. The in-memory
            // documents are dropped, so whatever the new Start shows must come from disk.
            f.Dispose();
            myDBO.OpenConn(false);
            Kernel.Documents.Clear();
            return Start();
        }

        private static TreeView Tree(MainForm f)
        {
            // smileTreeView1 is the form's private designer field, reached by reflection.
            return Field<TreeView>(f, "smileTreeView1");
        }

        /// <summary>A menu command on the selected node; names are timestamps to the millisecond, and no one clicks faster.</summary>
        private static TreeNode Menu(MainForm f, string item, TreeNode selected)
        {
            Thread.Sleep(3);
            Tree(f).SelectedNode = selected;
            Call(f, item + "ToolStripMenuItem_Click", f, EventArgs.Empty);
            // With no selection the command (新建书籍) adds a root, which is taken as the last root
            // node. Otherwise the helper relies on the handler leaving the new child selected. For
            // example, Menu(f, "文件夹", book) returns the new folder, not book.
            return selected == null ? Tree(f).Nodes[Tree(f).Nodes.Count - 1] : Tree(f).SelectedNode;
        }

        private static void Rename(MainForm f, TreeNode node, string label)
        {
            // AfterLabelEdit is the handler that stores a node's new title. The label argument
            // plays the text a user typed in place.
            Call(f, "smileTreeView1_AfterLabelEdit", Tree(f), new NodeLabelEditEventArgs(node, label));
        }

        private static void Expand(MainForm f, TreeNode node)
        {
            // After Restart, the tests call this before counting a book's children, as a user
            // expanding the node would.
            Call(f, "smileTreeView1_BeforeExpand", Tree(f), new TreeViewCancelEventArgs(node, false, TreeViewAction.Expand));
        }

        private static DataTable Query(string sql)
        {
            DataTable dt = new DataTable();
            // Select reports failure by returning false rather than throwing, so this assert is
            // what stops a test on a bad query.
            Assert.True(myDBO.Select(sql, ref dt));
            return dt;
        }

        [Fact]
        public void StartsOnEmptyDatabase()
        {
            MainForm f = Start();

            // A fresh start shows no book. The database file exists, and both the node and DayNote
            // tables can be queried and come back with no rows.
            Assert.Empty(Tree(f).Nodes.Cast<TreeNode>());
            Assert.True(File.Exists(DbFile));
            Assert.Equal(0, Query("Select [name] From [node]").Rows.Count);
            Assert.Equal(0, Query("Select [note] From DayNote").Rows.Count);
        }

        [Fact]
        public void BookAndEachKindOfChild_AreRenamedAndKeptAfterRestart()
        {
            MainForm f = Start();
            TreeNode book = Menu(f, "新建书籍", null);
            // The apostrophe and the # carry meaning in Access SQL (the string quote and the date
            // delimiter). The round trip after Restart shows a title holding them is stored
            // intact.
            Rename(f, book, "Tom's C# book");
            var kinds = new Dictionary<string, DocumentType>
            {
                { "文本文档", DocumentType.TextBox }, { "代码文档", DocumentType.CodeTextBox },
                { "英文文档", DocumentType.EnglishTextBox }, { "RTF文档", DocumentType.RichTextBox },
                { "网页文档", DocumentType.WebBrowser }, { "文件夹", DocumentType.Folder },
            };
            // Each menu item adds one kind of child under the book. The title "it's #" plus the
            // item's name lets the kind be read back after Restart; six items make six children.
            foreach (string kind in kinds.Keys)
                Rename(f, Menu(f, kind, book), "it's #" + kind);
            // LetterPaper is set in memory only. It is checked only at the end, after
            // UpateDatabase has written every document back.
            Kernel.Documents[book.LastNode.Name].LetterPaper = "paper.jpg";
            // The name is kept because Restart replaces every TreeNode object, while node names
            // stay the same.
            string lastChild = book.LastNode.Name;

            f = Restart(f);

            // After Restart only the stored rows remain: one root with its title and with the Book
            // type in the document collection.
            Assert.Equal(1, Tree(f).Nodes.Count);
            book = Tree(f).Nodes[0];
            Assert.Equal("Tom's C# book", book.Text);
            Assert.Equal(DocumentType.Book, Kernel.Documents[book.Name].Type);
            Expand(f, book);
            Assert.Equal(kinds.Count, book.Nodes.Count);
            foreach (TreeNode child in book.Nodes)
            {
                // Cutting the fixed prefix off the title gives the menu item's name, which maps
                // each child back to the type it was made as.
                string kind = child.Text.Substring("it's #".Length);
                Assert.True(kinds.ContainsKey(kind), child.Text);
                Assert.Equal(kinds[kind], Kernel.Documents[child.Name].Type);
            }

            // Loaded documents written back keep their place in the tree and their letter paper.
            foreach (TreeNode node in book.Nodes.Cast<TreeNode>().Concat(new[] { book }))
                Kernel.Documents[node.Name].UpateDatabase();
            // A second Restart shows that writing back moved no child from under the book (the
            // count would fall) and that the letter paper was kept.
            f = Restart(f);
            Expand(f, Tree(f).Nodes[0]);
            Assert.Equal(kinds.Count, Tree(f).Nodes[0].Nodes.Count);
            Assert.Equal("paper.jpg", Kernel.Documents[lastChild].LetterPaper);
        }

        [Fact]
        public void DeletingBook_RemovesItsBranchFromTreeAndTable()
        {
            MainForm f = Start();
            TreeNode book = Menu(f, "新建书籍", null);
            TreeNode folder = Menu(f, "文件夹", book);
            TreeNode doc = Menu(f, "文本文档", folder);
            TreeNode other = Menu(f, "新建书籍", null);
            // A folder of images named after the nested document. Deleting the book's branch must
            // remove it along with the rows.
            string images = Path.Combine(Application.StartupPath, "UserData", "FileImages", doc.Name);
            Directory.CreateDirectory(images);

            // DeleteTree takes the root's name and the open connection. It must remove the book,
            // its folder and the nested document from the tree, the table and Kernel.Documents,
            // and leave the other book alone.
            Call(f, "DeleteTree", book.Name, myDBO.Connecting);

            Assert.Equal(new[] { other.Name }, Tree(f).Nodes.Cast<TreeNode>().Select(n => n.Name));
            Assert.Equal(new[] { other.Name }, Query("Select [name] From [node]").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            Assert.False(Kernel.Documents.Contains(doc.Name));
            Assert.False(Directory.Exists(images));
        }

        /// <summary>Every text the search list shows, whatever control it is in.</summary>
        private static IEnumerable<string> Shown(Control c)
        {
            // Walks depth first: the control's own text, then every cell of a ListView (item text
            // and subitems), then each child control's texts. That way the assertions find a title
            // wherever the results page put it.
            yield return c.Text;
            if (c is ListView)
                foreach (ListViewItem item in ((ListView)c).Items)
                    foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                        yield return sub.Text;
            foreach (Control child in c.Controls)
                foreach (string s in Shown(child))
                    yield return s;
        }

        [Fact]
        public void SearchingDatabase_ListsDocumentsHoldingTheWord_AndOpeningOneFindsItInTheTree()
        {
            MainForm f = Start();
            TreeNode book = Menu(f, "新建书籍", null);
            TreeNode first = Menu(f, "文本文档", book);
            TreeNode folder = Menu(f, "文件夹", book);
            TreeNode inText = Menu(f, "代码文档", folder);
            TreeNode inTitle = Menu(f, "文本文档", folder);
            TreeNode neither = Menu(f, "文本文档", folder);
            Rename(f, first, "Shopping list");
            Rename(f, folder, "zebra folder");
            Rename(f, inText, "Notes on C#");
            Rename(f, inTitle, "The Zebra's stripes");
            Rename(f, neither, "Lions");
            // Only the document in memory is changed here. The search after Restart finds it, and
            // reading a fresh Document confirms, that setting DocumentText also wrote it to the
            // table.
            Kernel.Documents[inText.Name].DocumentText = "it's #1: a zebra crossing";
            Kernel.Documents[neither.Name].DocumentText = "no stripes here";

            f = Restart(f);
            // "zebra" must match inText by its body and inTitle by its title, even though that
            // title has "Zebra" capitalised. The folder titled "zebra folder" and "Lions" must not
            // be listed.
            f.RunPage(PageType.SearchDatabaseResult, "zebra", true);

            List<string> shown = Shown(f.mutiWebbrowser1).ToList();
            Assert.Contains("Notes on C#", shown);
            Assert.Contains("The Zebra's stripes", shown);
            Assert.DoesNotContain("Lions", shown);
            Assert.DoesNotContain("zebra folder", shown);
            Assert.Equal("it's #1: a zebra crossing", new Document(inText.Name).DocumentText);

            f.Show();
            ListView list = (ListView)f.mutiWebbrowser1.SelectedControl;
            list.Items.Cast<ListViewItem>().First(i => i.Text == "Notes on C#").Selected = true;
            // OnItemActivate is the list's protected event raiser, called as a double-click would
            // call it. The asserts expect it to open the document's tab and to select its node
            // under the folder in the reloaded tree.
            Call(list, "OnItemActivate", EventArgs.Empty);

            // Document tabs are named "TabPage" followed by the node name.
            Assert.Equal("TabPage" + inText.Name, f.mutiWebbrowser1.SelectedTabPage.Name);
            Assert.Equal(inText.Name, Tree(f).SelectedNode.Name);
            Assert.Equal(folder.Name, Tree(f).SelectedNode.Parent.Name);
        }

        [Fact]
        public void SearchStyleAndLeftPanel_ComeBackAsTheyWereLeft()
        {
            MainForm f = Start();
            SplitContainer split = Field<SplitContainer>(f, "splitContainer1");
            // No settings yet: the designer's choice stays.
            Assert.True(Field<ToolStripMenuItem>(f, "搜索数据库ToolStripMenuItem").Checked);
            // The designer's initial state is inverted because the ShowNewWord click below should
            // toggle it. The restarted form should then read the toggled value back from the
            // settings file.
            bool collapsed = !split.Panel1Collapsed;

            // This handler serves both search-style items and learns the choice from its sender,
            // so the internet item is passed as sender.
            Call(f, "SearchStyleToolStripMenuItem_Click", Field<ToolStripMenuItem>(f, "搜索互联网ToolStripMenuItem"), EventArgs.Empty);
            Call(f, "ShowNewWord_Click", f, EventArgs.Empty);
            f = Restart(f);

            Assert.True(Field<ToolStripMenuItem>(f, "搜索互联网ToolStripMenuItem").Checked);
            Assert.False(Field<ToolStripMenuItem>(f, "搜索数据库ToolStripMenuItem").Checked);
            Assert.Equal(collapsed, Field<SplitContainer>(f, "splitContainer1").Panel1Collapsed);
        }

        [Fact]
        public void BackAndForward_WalkThePagesShown()
        {
            MainForm f = Start();
            TreeNode book = Menu(f, "新建书籍", null);
            TreeNode one = Menu(f, "文本文档", book);
            TreeNode two = Menu(f, "文本文档", book);
            TreeNode three = Menu(f, "文本文档", book);
            f.RunPage(PageType.Document, one, true);
            f.RunPage(PageType.Document, two, true);
            Assert.True(f.LastPageEnable);
            Assert.False(f.NextPageEnable);

            // Going back selects the first page's tab and turns forward on. Going forward returns
            // to the second page, where forward is off again.
            Call(f, "MainForm_LastPage_Click", f, EventArgs.Empty);
            Assert.Equal("TabPage" + one.Name, f.mutiWebbrowser1.SelectedTabPage.Name);
            Assert.True(f.NextPageEnable);

            Call(f, "MainForm_NextPage_Click", f, EventArgs.Empty);
            Assert.Equal("TabPage" + two.Name, f.mutiWebbrowser1.SelectedTabPage.Name);
            Assert.False(f.NextPageEnable);

            // A new page after going back drops the pages ahead.
            Call(f, "MainForm_LastPage_Click", f, EventArgs.Empty);
            f.RunPage(PageType.Document, three, true);
            Assert.False(f.NextPageEnable);
            // The trail is now one, three, with two dropped, so back from three lands on one.
            Call(f, "MainForm_LastPage_Click", f, EventArgs.Empty);
            Assert.Equal("TabPage" + one.Name, f.mutiWebbrowser1.SelectedTabPage.Name);
        }

        [Fact]
        public void DocumentsSetByName_AreReachedByPositionToo()
        {
            // Setting by name adds an unknown name and replaces a known one in place. So after
            // adding a, setting b and then a again, the count stays 2 and the order stays a, b.
            DocumentCollection docs = new DocumentCollection();
            docs.Add(new Document("a"));
            docs["b"] = new Document("b");
            docs["a"] = new Document("a");
            Assert.Equal(2, docs.Count);
            Assert.Equal(new[] { "a", "b" }, new[] { docs[0].Name, docs[1].Name });
        }

        [Fact]
        public void DatabaseFailures_ComeBackAsValues()
        {
            DataTable dt = new DataTable();
            // Each myDBO call reports failure as a value and none throws. Select gives false on a
            // missing table. The second Insert for the same day gives false while the first gives
            // true. Update gives a count under one. A Delete that matches nothing gives 0.
            Assert.False(myDBO.Select("Select [nothing] From [nowhere]", ref dt));
            Assert.True(myDBO.Insert("Insert into [DayNote] ([day],[note]) values (#2024-01-01#,'a')"));
            Assert.False(myDBO.Insert("Insert into [DayNote] ([day],[note]) values (#2024-01-01#,'b')"));
            Assert.True(myDBO.Update("Update [nowhere] Set [x]=1") < 1);
            Assert.Equal(0, myDBO.Delete("Delete From [DayNote] Where day=#2024-01-02#"));
        }
    }
}
