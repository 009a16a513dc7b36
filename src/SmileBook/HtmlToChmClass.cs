/*
 * Builds a CHM e-book from the files under one folder. CreateCHM walks the tree with AddFolder,
 * which fills a contents sitemap of nested lists and a [FILES] list of relative paths. It then
 * writes the .hhc and a .hhp project into that folder and runs hhc.exe there, waiting for it to
 * finish. The first file found becomes the default topic. dealwithFile and count are public
 * progress values updated along the way.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SmileBook
{
    /// <summary>
    /// 把一个文件夹里的 HTML 文件编译成 CHM 电子书。电子书的目录按文件夹的层次排列：
    /// 每个文件夹是一个目录项，其中的每个 HTML 文件是一页。
    /// </summary>
    public class HtmlToChmClass
    {
        /// <summary>
        /// 正在处理的文件名；编译电子书时为 "CHM"。
        /// </summary>
        public string dealwithFile = "";

        /// <summary>
        /// 已经加入电子书的文件数。
        /// </summary>
        public int count = 0;

        private string outputPath;
        private string chmFileName;
        private string toolsPath;
        /// <summary>
        /// files gathers the [FILES] lines and contents gathers the .hhc body during one CreateCHM;
        /// both are created anew at its start.
        /// </summary>
        private StringBuilder files;
        private StringBuilder contents;
        /// <summary>
        /// Stays null until AddFolder meets its first file.
        /// </summary>
        private string defaultTopic;

        /// <param name="outputPath">存放 HTML 文件的文件夹，工程文件也写在这里</param>
        /// <param name="chmFileName">要生成的 .chm 文件</param>
        /// <param name="toolsPath">存放编译器 hhc.exe 的文件夹</param>
        public HtmlToChmClass(string outputPath, string chmFileName, string toolsPath)
        {
            this.outputPath = outputPath;
            this.chmFileName = chmFileName;
            this.toolsPath = toolsPath;
        }

        /// <summary>
        /// 写出工程文件(.hhp)和目录文件(.hhc)，再用 hhc.exe 编译成 chmFileName。
        /// </summary>
        public void CreateCHM()
        {
            // Resetting here lets the same instance build again without carrying over the previous
            // run's lists, topic or count.
            files = new StringBuilder();
            contents = new StringBuilder();
            defaultTopic = null;
            count = 0;

            contents.AppendLine("<HTML><HEAD></HEAD><BODY>");
            AddFolder(outputPath, "");
            contents.AppendLine("</BODY></HTML>");
            // The .hhc sits beside the HTML files, so its Local paths, relative to outputPath,
            // resolve from there.
            File.WriteAllText(Path.Combine(outputPath, "SmileBook.hhc"), contents.ToString(), Encoding.Default);

            StringBuilder project = new StringBuilder();
            project.AppendLine("[OPTIONS]");
            project.AppendLine("Compiled file=" + chmFileName);
            project.AppendLine("Contents file=SmileBook.hhc");
            // A tree with no files leaves defaultTopic null, and no Default topic line is written.
            if (defaultTopic != null)
                project.AppendLine("Default topic=" + defaultTopic);
            // The title is the file name without folder or extension, e.g. Notes for
            // out\Notes.chm.
            project.AppendLine("Title=" + Path.GetFileNameWithoutExtension(chmFileName));
            project.AppendLine();
            project.AppendLine("[FILES]");
            project.Append(files.ToString());
            File.WriteAllText(Path.Combine(outputPath, "SmileBook.hhp"), project.ToString(), Encoding.Default);

            // Set before compiling so anyone reading progress sees that compiling, not file
            // gathering, is under way.
            dealwithFile = "CHM";
            // The project is named relative to the working directory, so its path is not parsed
            // as part of a command line.
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(toolsPath, "hhc.exe"), "\"SmileBook.hhp\"");
            info.WorkingDirectory = outputPath;
            // UseShellExecute must be false for the exe to start directly with this
            // WorkingDirectory and for CreateNoWindow to take effect.
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            using (Process hhc = Process.Start(info))
            {
                // Blocks the calling thread until hhc.exe exits, so the compiler has finished when
                // CreateCHM returns.
                hhc.WaitForExit();
            }
        }

        /// <summary>
        /// 把文件夹中的文件和子文件夹按名称顺序加入目录和文件列表。
        /// </summary>
        /// <param name="folder">文件夹</param>
        /// <param name="relative">文件夹相对于 outputPath 的路径，空串或以 "/" 结尾</param>
        private void AddFolder(string folder, string relative)
        {
            // Files and subfolders are sorted together by name, ignoring case; for example a.htm,
            // B (a folder) and c.htm come in that order.
            string[] entries = Directory.GetFileSystemEntries(folder);
            Array.Sort(entries, StringComparer.OrdinalIgnoreCase);
            contents.AppendLine("<UL>");
            foreach (string entry in entries)
            {
                string name = Path.GetFileName(entry);
                if (Directory.Exists(entry))
                {
                    // A folder entry has a Name but no Local, so it is only a heading; the
                    // recursive call then writes its nested <UL>.
                    contents.AppendLine("<LI> <OBJECT type=\"text/sitemap\"><param name=\"Name\" value=\"" + Escape(name) + "\"></OBJECT>");
                    // relative always ends in /, so a file x.htm two levels down in a then b gets
                    // the local path a/b/x.htm.
                    AddFolder(entry, relative + name + "/");
                }
                else
                {
                    dealwithFile = name;
                    string local = relative + name;
                    // Because folders are walked in place in sorted order, the first file in that
                    // order, possibly inside a subfolder, becomes the default topic.
                    if (defaultTopic == null)
                        defaultTopic = local;
                    files.AppendLine(local);
                    // The displayed name drops the extension, while Local keeps the full relative
                    // path that hhc.exe compiles.
                    contents.AppendLine("<LI> <OBJECT type=\"text/sitemap\"><param name=\"Name\" value=\"" + Escape(Path.GetFileNameWithoutExtension(name)) + "\"><param name=\"Local\" value=\"" + Escape(local) + "\"></OBJECT>");
                    count++;
                }
            }
            contents.AppendLine("</UL>");
        }

        private static string Escape(string s)
        {
            // & is replaced first so the & of entities added afterwards isn't escaped again; a"b&c
            // becomes a&quot;b&amp;c.
            return s.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// 用本机上打开 .chm 文件的程序打开电子书。
        /// </summary>
        public void RunChmFile(string path)
        {
            try
            {
                // Starting a file path goes through the shell's file association, which is why
                // having no program for .chm raises Win32Exception.
                Process.Start(path);
            }
            catch (Win32Exception)
            {
                // Nothing on this machine opens .chm files; the e-book stays where it was saved.
            }
        }
    }
}
