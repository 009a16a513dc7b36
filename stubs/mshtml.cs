// Stand-in for the MSHTML interop interfaces (Microsoft.mshtml) that MainForm, ToolsBar,
// MutiWebbrowser and InsertHtmlForm cast WebBrowser.Document.DomDocument to. There is no COM here,
// so only the members the program calls are declared; off Windows the WebBrowser has no engine
// and its Document stays null, so nothing ever implements them here.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        IHTMLSelectionObject selection { get; }
        string designMode { get; set; }
    }

    public interface IHTMLSelectionObject
    {
        object createRange();
    }

    public interface IHTMLTxtRange
    {
        bool findText(string String, int count, int Flags);
        void pasteHTML(string html);
        void collapse(bool Start);
    }
}
