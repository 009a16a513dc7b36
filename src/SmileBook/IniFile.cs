using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 程序设置，保存在程序目录下的 SmileBook.ini（[节] 键=值）
    /// </summary>
    static class IniFile
    {
        private static readonly string path = Application.StartupPath + "\\SmileBook.ini";

        /// <summary>
        /// Reads a value. A setting that is not there yet (no file, no section or no key) throws, so
        /// MainForm.InitInterface keeps the designer's defaults, as its comment says.
        /// </summary>
        public static string ReadValue(string section, string key)
        {
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            int index = KeyLine(lines, section, key);
            if (index < 0)
                throw new KeyNotFoundException("[" + section + "] " + key);
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Writes a value, adding the key, the section or the file as needed.
        /// </summary>
        public static void WriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            string entry = key + "=" + value;
            int index = KeyLine(lines.ToArray(), section, key);
            if (index >= 0)
            {
                lines[index] = entry;
            }
            else
            {
                int sectionLine = lines.FindIndex(l => IsSection(l, section));
                if (sectionLine < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(entry);
                }
                else
                {
                    // The new key goes after the section's last line.
                    int end = sectionLine + 1;
                    while (end < lines.Count && !lines[end].TrimStart().StartsWith("["))
                        end++;
                    lines.Insert(end, entry);
                }
            }
            File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
        }

        private static bool IsSection(string line, string section)
        {
            return string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The line of the key inside the section, or -1. Names compare without regard to case.
        /// </summary>
        private static int KeyLine(string[] lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    inSection = IsSection(line, section);
                }
                else if (inSection)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }
            return -1;
        }
    }
}
