using System;
using System.IO;
using RtfPipe;

namespace Rtf2Html
{
    /// <summary>
    /// 把 RTF 文档转化为 HTML 文档：先设置 rtf，读取 html 时进行转化。
    /// 转化时 CurrentIndex 是已读入的 RTF 字符数，TotalIndex 是 RTF 的总字符数，供进度显示。
    /// </summary>
    public class Rtf2Html
    {
        /// <summary>
        /// 要转化的 RTF 文本。
        /// </summary>
        public string rtf = "";

        /// <summary>
        /// 正在转化的文件名，只用于显示进度。
        /// </summary>
        public string CurrentFile = "";

        public int CurrentIndex = 0;
        public int TotalIndex = 0;

        /// <summary>
        /// rtf 转化成的完整 HTML 页面。
        /// </summary>
        public string html
        {
            get
            {
                this.CurrentIndex = 0;
                this.TotalIndex = rtf.Length;
                using (StringWriter writer = new StringWriter())
                {
                    Rtf.ToHtml(new RtfSource(new CountingReader(this)), writer, new RtfHtmlSettings().WithFullDocument());
                    return writer.ToString();
                }
            }
        }

        /// <summary>
        /// 读取 rtf，并把读过的字符数记入 CurrentIndex。
        /// </summary>
        private class CountingReader : StringReader
        {
            private Rtf2Html owner;

            public CountingReader(Rtf2Html owner)
                : base(owner.rtf)
            {
                this.owner = owner;
            }

            public override int Read()
            {
                int c = base.Read();
                if (c != -1)
                    owner.CurrentIndex++;
                return c;
            }

            public override int Read(char[] buffer, int index, int count)
            {
                int n = base.Read(buffer, index, count);
                owner.CurrentIndex += n;
                return n;
            }
        }
    }
}
