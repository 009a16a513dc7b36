/*
 * Checks the CHM export. The tests set MainForm's private selectName and ChmFileName fields and
 * call readHtml, the work that follows the save dialog. Documents are built with the Document
 * constructor, whose last argument names the parent; a GUID in each name keeps tests apart. The
 * result is inspected with the external chmls tool, which lists the pages or extracts one into a
 * temporary folder that Dispose removes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SmileBook;
using Xunit;
using static SmileBook.Tests.Reflect;

namespace SmileBook.Tests
{
    public class ExportTests : IDisposable
    {
        // 中文 in code page 936, as a Windows RichTextBox stores it.
        const string ChineseRtf = @"{\rtf1\ansi\ansicpg936\deff0{\fonttbl{\f0\fnil\fcharset134 \'cb\'ce\'cc\'e5;}}\f0\fs18 \'d6\'d0\'ce\'c4 rtf page\par}";

        /// <summary>
        /// A fresh folder for each test instance, deleted with its contents in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

        public ExportTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        static string Chmls(params string[] args)
        {
            // Each argument is wrapped in quotes, so paths with spaces pass whole. Output is read
            // to the end before WaitForExit, so a full pipe cannot stall the tool.
            ProcessStartInfo info = new ProcessStartInfo("chmls-3.2.2", "\"" + string.Join("\" \"", args) + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        string Extract(string chm, string page)
        {
            string file = Path.Combine(dir, "page.html");
            Chmls("extract", chm, page, file);
            string html = File.ReadAllText(file);
            // Every page must start with <html>, which shows the RTF documents were converted
            // rather than copied raw.
            Assert.StartsWith("<html>", html);
            return html;
        }

        /// <summary>Runs the export of one node as the menu item's worker does, after the file dialog.</summary>
        static void Export(MainForm form, string nodeName, string chm)
        {
            // The node to export and the target file are the two fields the worker reads.
            Set(form, "selectName", nodeName);
            Set(form, "ChmFileName", chm);
            Call(form, "readHtml");
        }

        [Fact]
        public void Export_BookWithFolderAndDocuments_GivesOneHtmlPagePerDocumentInTheTreesFolders()
        {
            string id = Guid.NewGuid().ToString("N");
            new Document(id, "书" + id, DocumentType.Book, "", 0, "");
            new Document(id + "f", "文件夹", DocumentType.Folder, "", 4, id);
            new Document(id + "t", "文本", DocumentType.TextBox, "plain text page", 2, id + "f");
            // Two text documents titled 文本 in one folder force a numbered page name.
            new Document(id + "u", "文本", DocumentType.TextBox, "same title", 2, id + "f");
            new Document(id + "r", "格式", DocumentType.RichTextBox, ChineseRtf, 2, id);
            new Document(id + "c", "C#代码", DocumentType.CodeTextBox, @"{\rtf1\ansi int x = 1;\par}", 2, id + "f");
            string chm = Path.Combine(dir, "book.chm");
            using (MainForm form = new MainForm())
                Export(form, id, chm);

            string list = Chmls("-n", "list", chm);
            Assert.Contains("/书" + id + "/格式.html", list);
            Assert.Contains("/书" + id + "/文件夹/文本.html", list);
            // The # in C# appears as the full-width ＃ in the page path.
            Assert.Contains("/书" + id + "/文件夹/C＃代码.html", list);
            // A second document of the same title gets a numbered page of its own.
            Assert.Contains("/书" + id + "/文件夹/文本(1).html", list);
            // Four pages, one for each non-folder document; the book and the folder appear only as
            // paths.
            Assert.Equal(4, CountOf(list, ".html"));
            // The RTF-backed documents are pages of HTML holding their text.
            Assert.Contains("中文 rtf page", Extract(chm, "/书" + id + "/格式.html"));
            Assert.Contains("int x = 1;", Extract(chm, "/书" + id + "/文件夹/C＃代码.html"));
            // The contents nest the folder's pages under the folder.
            string toc = Path.Combine(dir, "toc.hhc");
            Chmls("extract", chm, "/SmileBook.hhc", toc);
            // The folder's entry must be followed by a nested <UL> whose first item points inside
            // the folder's path.
            Assert.Matches("\"文件夹\"></OBJECT>\\s*<UL>\\s*<LI>[^\\n]*value=\"书" + id + "/文件夹/", File.ReadAllText(toc));
        }

        static int CountOf(string s, string part)
        {
            // Removing every occurrence and dividing the length lost by the part's length counts
            // them. For example, two ".html" in a list drop 10 characters, and 10 / 5 = 2.
            return (s.Length - s.Replace(part, "").Length) / part.Length;
        }

        [Fact]
        public void Export_BookWithoutDocuments_StillGivesAChm()
        {
            string id = Guid.NewGuid().ToString("N");
            new Document(id, "空书", DocumentType.Book, "", 0, "");
            string chm = Path.Combine(dir, "empty.chm");
            using (MainForm form = new MainForm())
                Export(form, id, chm);

            Assert.True(File.Exists(chm));
            // A book with no documents still yields a CHM, with no HTML pages in it.
            Assert.DoesNotContain(".html", Chmls("-n", "list", chm));
        }

        [Fact]
        public void ProgressWindow_IsClosedByTheTimerOnceTheExportIsDone()
        {
            string id = Guid.NewGuid().ToString("N");
            new Document(id, "书", DocumentType.Book, "", 0, "");
            new Document(id + "t", "文本", DocumentType.TextBox, "text", 2, id);
            using (MainForm form = new MainForm())
            {
                loadingForm progress = new loadingForm("正在准备…");
                // The progress window is put into loadform by hand, as the menu handler would
                // before starting the export.
                Set(form, "loadform", progress);
                progress.Show();
                Export(form, id, Path.Combine(dir, "p.chm"));
                // One tick after the export has finished must find the work done and dispose the
                // window.
                Call(form, "timer2_Tick", null, EventArgs.Empty);
                Assert.True(progress.IsDisposed);
            }
        }
    }
}
