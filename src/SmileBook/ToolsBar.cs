/*
 * Supplies the editing toolbar for a tabbed editor in which each tab holds either a WebBrowser
 * used for editing or a RichTextBox. Every handler finds the current document the same way: it
 * takes the selected tab page's name without its first seven characters and uses that as the key
 * into Kernel.Documents. It then switches on that document's Type and either sends an MSHTML
 * command to the WebBrowser or sets the matching RichTextBox property on the tab control's
 * SelectedControl. Font, highlight and background colors are stored on the document record. A
 * split button's drop-down picks a color through the shared ColorDialog, stores it, redraws the
 * swatches with RefreshButton and applies it, while the button's main click reapplies the stored
 * color. The two font lists are filled once, the first time the bar becomes visible.
 */
namespace SmileBook
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// A user control that hosts the SmileTool strip. It must sit on a MainForm, because every
    /// handler casts FindForm() to MainForm to reach the tab control mutiWebbrowser1.
    /// </summary>
    public class ToolsBar : UserControl
    {
        /// <summary>
        /// Set by the first InitFont call, so the combo boxes are filled only once however often
        /// the bar is shown again.
        /// </summary>
        private bool IsInitFont;
        private IContainer components;
        private ToolStripButton btnBold;
        private ToolStripButton btnItalic;
        private ToolStripButton btnUnderLine;
        private ToolStripButton btnRemoveLine;
        private ToolStripSplitButton btnFontColor;
        private ToolStripSplitButton btnFontBackColor;
        private ToolStripSplitButton btnDocumentBackGround;
        private ToolStripButton btnClearTextFormat;
        /// <summary>
        /// One dialog shared by the three color drop-downs. Each drop-down preloads it with the
        /// document's current color before showing it, so the dialog opens on that color.
        /// </summary>
        private ColorDialog colorDialog1;
        private ToolStripButton btnAlignLeft;
        private ToolStripButton btnAlignCenter;
        private ToolStripButton btnAlignRight;
        private ToolStripButton btnItemSign;
        private ToolStripButton btnJustify;
        private ToolStripButton btnNumberSign;
        public ToolStripButton btnClearElement;
        /// <summary>
        /// Lists installed font family names, added by InitFont. Its Text is the family name sent
        /// to either editor when the selection changes.
        /// </summary>
        private ToolStripComboBox comboBox1;
        private ToolStripButton btnSave;
        private ToolStripButton btnSaveAs;
        private ToolStripButton btnRedo;
        private ToolStripButton btnUndo;
        /// <summary>
        /// Holds FontSize objects, shown through ToString as their point size. The two editor types
        /// read this box differently; see comboBox2_SelectedIndexChanged.
        /// </summary>
        private ToolStripComboBox comboBox2;
        private ToolStripButton btnInsertImage;
        private ToolStripButton btnInsertScreenShot;
        private ToolStripButton btnInsertHorizonalLine;
        private ToolStripButton InsertDateTime;
        private ToolStripButton InsertHyperLink;
        private ToolStripButton btnPrint;
        private ToolStripButton btnPrintPriview;
        /// <summary>
        /// The strip that holds every button and combo box of the bar; InitializeComponent docks it
        /// to fill this control.
        /// </summary>
        public SmileToolStrip SmileTool;

        public ToolsBar()
        {
            this.InitializeComponent();
            // The bar starts hidden, so InitFont runs, through OnVisibleChanged, only when the bar
            // is first shown.
            this.Visible = false;
        }

        /// <summary>
        /// Fills comboBox1 with the name of each family FontFamily.Families returns, and comboBox2
        /// with the seven FontSize entries from 8 to 36 points. The flag is set before the filling
        /// begins, so any later call adds nothing.
        /// </summary>
        public void InitFont()
        {
            if (!this.IsInitFont)
            {
                this.IsInitFont = true;
                foreach (FontFamily family in FontFamily.Families)
                {
                    this.comboBox1.Items.Add(family.Name);
                }
                this.comboBox2.Items.AddRange(FontSize.All.ToArray());
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Only a change to visible triggers the fill; hiding the bar leaves both lists as they
            // are.
            if (this.Visible)
            {
                this.InitFont();
            }
        }

        /// <summary>
        /// Returns the font color icon with a 16 by 4 pixel bar across rows 12 to 15, painted in
        /// the current document's ForeColor, so the button shows the color its main click will
        /// apply. The document is looked up by the same tab-name key the handlers use.
        /// </summary>
        public Image ForeColorImage
        {
            get
            {
                Image image = SmileBook.Properties.Resources.GroupBasicText;
                using (Graphics graphics = Graphics.FromImage(image))
                using (Brush brush = new SolidBrush(Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor))
                {
                    graphics.FillRectangle(brush, new Rectangle(0, 12, 16, 4));
                    graphics.Save();
                }
                return image;
            }
        }

        /// <summary>
        /// Same drawing as ForeColorImage, on the highlight icon, using the document's
        /// HightLightColor.
        /// </summary>
        public Image HightLightColorImage
        {
            get
            {
                Image image = SmileBook.Properties.Resources.TextHighlightColorPicker;
                using (Graphics graphics = Graphics.FromImage(image))
                using (Brush brush = new SolidBrush(Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor))
                {
                    graphics.FillRectangle(brush, new Rectangle(0, 12, 16, 4));
                    graphics.Save();
                }
                return image;
            }
        }

        /// <summary>
        /// Same drawing as ForeColorImage, on the background icon, using the document's BackColor.
        /// </summary>
        public Image BackColorImage
        {
            get
            {
                Image image = SmileBook.Properties.Resources.FontFillBackColorPicker;
                using (Graphics graphics = Graphics.FromImage(image))
                using (Brush brush = new SolidBrush(Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].BackColor))
                {
                    graphics.FillRectangle(brush, new Rectangle(0, 12, 16, 4));
                    graphics.Save();
                }
                return image;
            }
        }

        public void RefreshButton()
        {
            // The current images are captured before the swap, so each one is disposed only after
            // its button already shows the new image.
            Image[] old = { this.btnFontColor.Image, this.btnFontBackColor.Image, this.btnDocumentBackGround.Image };
            this.btnFontColor.Image = this.ForeColorImage;
            this.btnFontBackColor.Image = this.HightLightColorImage;
            this.btnDocumentBackGround.Image = this.BackColorImage;
            foreach (Image image in old)
                image.Dispose();
            // Refreshing also clears the checked state of btnClearElement.
            this.btnClearElement.Checked = false;
        }

        /// <summary>
        /// Loads a whole file chosen by the user into the current editor. For a WebBrowser the
        /// file's text becomes DocumentText; for a RichTextBox it is assigned to Rtf. The file
        /// filter depends on the editor type, and cancelling the dialog leaves the document
        /// unchanged.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The key is the selected tab page's name without its first seven characters. A name
            // shorter than seven characters makes Substring throw ArgumentOutOfRangeException.
            // Every handler below repeats this lookup.
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    dialog.Filter = "网页文件(*.htm,*.html,*mht)|*.htm;*.html;*mht|文本文件(*.txt)|*.txt";
                    dialog.Title = "导入";
                    dialog.ValidateNames = true;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).DocumentText = File.ReadAllText(dialog.FileName);
                    }
                    // The dialog is disposed whether or not a file was chosen.
                    dialog.Dispose();
                    break;

                case DocumentType.RichTextBox:
                    dialog.Filter = "RTF文档(*.rtf)|*.rtf|文本文件(*.txt)|*.txt";
                    dialog.Title = "导入";
                    dialog.ValidateNames = true;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Rtf = File.ReadAllText(dialog.FileName);
                    }
                    dialog.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Saving is handed to the tab control's own menu handlers, one per editor type, with this
        /// button's sender and event arguments passed through.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((MainForm) this.FindForm()).mutiWebbrowser1.编辑WebBrowserToolStripMenuItem_Click(sender, e);
                    break;

                case DocumentType.RichTextBox:
                    ((MainForm)this.FindForm()).mutiWebbrowser1.编辑ToolStripMenuItem_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// For a WebBrowser, the browser's SaveAs command shows the browser's own dialog, and
        /// SaveAsed is then called on the tab control. For a RichTextBox, a SaveFileDialog limited
        /// to .rtf is shown, and RichTextBox.SaveFile writes the content as rich text to the chosen
        /// path.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("SaveAs", false, null);
                    ((MainForm) this.FindForm()).mutiWebbrowser1.SaveAsed();
                    break;

                case DocumentType.RichTextBox:
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Title = "另存为";
                    // The name box starts with the pattern *.rtf, so the expected extension is
                    // visible.
                    dialog.FileName = "*.rtf";
                    dialog.Filter = "RTF文件(*rtf)|*.rtf";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SaveFile(dialog.FileName);
                    }
                    // Disposed on both OK and Cancel.
                    dialog.Dispose();
                    break;
                }
            }
        }

        /// <summary>
        /// Cut, copy and paste share one pattern: the browser's editing command of that name on the
        /// web path, or the RichTextBox method of that name on the rich-text path. Each acts on the
        /// current selection and the system clipboard.
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Cut", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Cut();
                    break;
            }
        }

        /// <summary>
        /// Copies the selection to the clipboard and leaves the document unchanged.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Copy", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Copy();
                    break;
            }
        }

        /// <summary>
        /// Inserts the clipboard content at the selection, replacing any selected text.
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Paste", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Paste();
                    break;
            }
        }

        /// <summary>
        /// The four alignment handlers map to the JustifyLeft, JustifyCenter, JustifyRight and
        /// JustifyFull commands on the web path. On the rich-text path they set SelectionAlignment,
        /// which applies to each paragraph the selection touches.
        /// </summary>
        private void btnAlignLeft_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("JustifyLeft", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionAlignment = HorizontalAlignment.Left;
                    break;
            }
        }

        private void btnAlignCenter_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("JustifyCenter", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionAlignment = HorizontalAlignment.Center;
                    break;
            }
        }

        private void btnAlignRight_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("JustifyRight", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionAlignment = HorizontalAlignment.Right;
                    break;
            }
        }

        private void btnJustify_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("JustifyFull", false, null);
                    break;

                // RichTextBox.SelectionAlignment takes a HorizontalAlignment, whose values are
                // Left, Center and Right.
                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionAlignment = HorizontalAlignment.Left;
                    break;
            }
        }

        /// <summary>
        /// The web path inserts an unordered list at the selection. The rich-text path sets
        /// SelectionBullet to true on the paragraphs the selection touches, so pressing again
        /// leaves the bullets on.
        /// </summary>
        private void btnItemSign_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("InsertUnorderedList", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionBullet = true;
                    break;
            }
        }

        private void btnNumberSign_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("InsertOrderedList", false, null);
                    break;

                case DocumentType.RichTextBox:
                {
                    // The rich text box has no numbered lists, so each paragraph that the selection
                    // touches gets its number written in front ("1. ", "2. ", ...), the last one
                    // first so that the places of those before it stay.
                    RichTextBox selectedControl = (RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl;
                    // end is the index just past the selection. lines holds every paragraph from
                    // the start of the text up to end, split at '\n', with the last one cut off at
                    // end.
                    int end = selectedControl.SelectionStart + selectedControl.SelectionLength;
                    string[] lines = selectedControl.Text.Substring(0, end).Split('\n');
                    // first is the index in lines of the paragraph where the selection starts,
                    // found by counting the '\n' characters before SelectionStart. For example,
                    // the text ab\ncd\nef with SelectionStart 4 and SelectionLength 3 gives end 7,
                    // lines ["ab", "cd", "e"] and first 1.
                    int first = selectedControl.Text.Substring(0, selectedControl.SelectionStart).Split('\n').Length - 1;
                    for (int line = lines.Length - 1; line >= first; line--)
                    {
                        // Subtracting the paragraph's length moves end from the paragraph's end
                        // (for the last paragraph, the selection end) back to its first character.
                        end -= lines[line].Length;
                        selectedControl.Select(end, 0);
                        // The number is the paragraph's position within the selection, counted
                        // from 1, so each press starts again at 1 rather than continuing an
                        // earlier list.
                        selectedControl.SelectedText = (line - first + 1) + ". ";
                        // Steps back over the '\n' that ends the previous paragraph, so on the
                        // next pass end sits at that paragraph's end.
                        end--;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Undo and redo use the browser's command of that name or RichTextBox.Undo and Redo, so
        /// each editor keeps its own history.
        /// </summary>
        private void btnUndo_ButtonClick(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Undo", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Undo();
                    break;
            }
        }

        private void btnRedo_ButtonClick(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Redo", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Redo();
                    break;
            }
        }

        private void cbFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("JustifyLeft", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Cut();
                    break;
            }
        }

        private void cbFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("JustifyLeft", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Cut();
                    break;
            }
        }

        /// <summary>
        /// Each of the four style buttons toggles one style. The web path sends the browser command
        /// of that name. The rich-text path builds a Font of the same family and size whose style
        /// is that single style when it was off, or Regular when it was on. Other styles on the
        /// selection are not carried over, so bolding italic text gives bold without italic.
        /// </summary>
        private void btnBold_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Bold", false, null);
                    break;

                case DocumentType.RichTextBox:
                {
                    RichTextBox selectedControl = (RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl;
                    // A selection over several fonts has no SelectionFont; it takes the box's font.
                    Font font = selectedControl.SelectionFont ?? selectedControl.Font;
                    selectedControl.SelectionFont = new Font(font.Name, font.Size, !font.Bold ? FontStyle.Bold : FontStyle.Regular);
                    break;
                }
            }
        }

        private void btnItalic_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Italic", false, null);
                    break;

                case DocumentType.RichTextBox:
                {
                    RichTextBox selectedControl = (RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl;
                    Font font = selectedControl.SelectionFont ?? selectedControl.Font;
                    selectedControl.SelectionFont = new Font(font.Name, font.Size, !font.Italic ? FontStyle.Italic : FontStyle.Regular);
                    break;
                }
            }
        }

        private void btnUnderLine_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("Underline", false, null);
                    break;

                case DocumentType.RichTextBox:
                {
                    RichTextBox selectedControl = (RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl;
                    Font font = selectedControl.SelectionFont ?? selectedControl.Font;
                    selectedControl.SelectionFont = new Font(font.Name, font.Size, !font.Underline ? FontStyle.Underline : FontStyle.Regular);
                    break;
                }
            }
        }

        private void btnRemoveLine_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("StrikeThrough", false, null);
                    break;

                case DocumentType.RichTextBox:
                {
                    RichTextBox selectedControl = (RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl;
                    Font font = selectedControl.SelectionFont ?? selectedControl.Font;
                    selectedControl.SelectionFont = new Font(font.Name, font.Size, !font.Strikeout ? FontStyle.Strikeout : FontStyle.Regular);
                    break;
                }
            }
        }

        /// <summary>
        /// Applies the document's stored ForeColor to the selection without asking for a color;
        /// btnFontColor_DropDownOpening is where the color is chosen.
        /// </summary>
        private void btnFontColor_ButtonClick(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                {
                    string htmlColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor.Name;
                    // For a color not made from a known name, Color.Name is its ARGB value as
                    // eight hex digits. Dropping the first two digits (alpha) gives the HTML form:
                    // FromArgb(255, 18, 52, 86) has the Name ff123456 and becomes #123456. A named
                    // color such as Red is passed by its name.
                    if (!Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor.IsNamedColor)
                    {
                        htmlColor = "#" + htmlColor.Remove(0, 2);
                    }
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("ForeColor", false, htmlColor);
                    break;
                }
                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor;
                    break;
            }
        }

        /// <summary>
        /// Mirrors the font color path using HightLightColor, which is sent as the browser's
        /// BackColor command or set as SelectionBackColor. Unlike the other two split buttons, it
        /// is wired to the Click event.
        /// </summary>
        private void btnFontBackColor_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                {
                    string htmlColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor.Name;
                    if (!Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor.IsNamedColor)
                    {
                        htmlColor = "#" + htmlColor.Remove(0, 2);
                    }
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("BackColor", false, htmlColor);
                    break;
                }
                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionBackColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor;
                    break;
            }
        }

        /// <summary>
        /// Sets the background of the whole document: the HtmlDocument's BackColor for a
        /// WebBrowser, or the control's BackColor for a RichTextBox, never just the selection.
        /// </summary>
        private void btnDocumentBackGround_ButtonClick(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.BackColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].BackColor;
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).BackColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].BackColor;
                    break;
            }
        }

        /// <summary>
        /// The web path uses the RemoveFormat command. The rich-text path resets the selection's
        /// font and text color to the box's own Font and ForeColor, and sets its highlight to
        /// White.
        /// </summary>
        private void btnClearTextFormat_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("RemoveFormat", false, null);
                    break;

                case DocumentType.RichTextBox:
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont = ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Font;
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionColor = ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).ForeColor;
                    ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionBackColor = Color.White;
                    break;
            }
        }

        /// <summary>
        /// Toggles a mode on WebBrowser tabs. While checked, the tab page has UseWaitCursor set
        /// with an Arrow cursor, and the browser's AllowNavigation is off, so a click on a link
        /// does not load another page. Unchecking restores the Default cursor and navigation.
        /// Rich-text tabs only get a message box.
        /// </summary>
        private void btnClearElement_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    this.btnClearElement.Checked = !this.btnClearElement.Checked;
                    if (this.btnClearElement.Checked)
                    {
                        ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.UseWaitCursor = true;
                        ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Cursor = Cursors.Arrow;
                        ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).AllowNavigation = false;
                        break;
                    }
                    ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.UseWaitCursor = false;
                    ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Cursor = Cursors.Default;
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).AllowNavigation = true;
                    break;

                case DocumentType.RichTextBox:
                    MessageBox.Show("该功能尚未实现！");
                    break;
            }
        }

        /// <summary>
        /// showUI is true, so the browser shows its own image dialog, and no path is passed.
        /// </summary>
        private void btnInsertImage_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("InsertImage", true, null);
                    break;

                case DocumentType.RichTextBox:
                    MessageBox.Show("该功能尚未实现！");
                    break;
            }
        }

        private void btnInsertScreenShot_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                {
                    // Builds AppData\Temp\copyScreen_<timestamp>.jpeg under the startup folder.
                    // The timestamp runs from the year down to milliseconds with a 12-hour hour,
                    // and the loop repeats until no file with that name exists.
                    string path;
                    do
                    {
                        path = Path.Combine(Application.StartupPath, "AppData", "Temp", "copyScreen_" + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".jpeg");
                        // On first use the folder is created and marked hidden. Path.Combine above
                        // and the concatenation here name the same folder on Windows.
                        if (!Directory.Exists(Application.StartupPath + @"\AppData\Temp"))
                        {
                            Directory.CreateDirectory(Application.StartupPath + @"\AppData\Temp");
                            File.SetAttributes(Application.StartupPath + @"\AppData\Temp", FileAttributes.Hidden);
                        }
                    }
                    while (File.Exists(path));
                    // The screenshot dialog is given the path. Only on OK is the path passed to
                    // the browser's InsertImage command, which inserts an image with that source;
                    // on Cancel nothing is inserted.
                    if (new SmileScreenShot.ScreenShot(path).ShowDialog() != DialogResult.OK)
                    {
                        break;
                    }
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("InsertImage", false, path);
                    break;
                }
                case DocumentType.RichTextBox:
                {
                    string path;
                    do
                    {
                        path = Path.Combine(Application.StartupPath, "AppData", "Temp", "copyScreen_" + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".jpeg");
                        if (!Directory.Exists(Application.StartupPath + @"\AppData\Temp"))
                        {
                            Directory.CreateDirectory(Application.StartupPath + @"\AppData\Temp");
                            File.SetAttributes(Application.StartupPath + @"\AppData\Temp", FileAttributes.Hidden);
                        }
                    }
                    while (File.Exists(path));
                    // The rich-text path loads the image from that file and pastes it in bitmap
                    // format. The using block releases the loaded image once the paste is done.
                    if (new SmileScreenShot.ScreenShot(path).ShowDialog() == DialogResult.OK)
                    {
                        using (Image image = Image.FromFile(path))
                        {
                            // Pasting through the clipboard replaces whatever the user had copied
                            // with the screenshot; the clipboard keeps a copy of its own.
                            Clipboard.SetDataObject(image, true);
                            ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Paste(DataFormats.GetFormat(DataFormats.Bitmap));
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The web path inserts a horizontal rule at the selection; rich-text tabs get a message
        /// box.
        /// </summary>
        private void btnInsertHorizonalLine_ButtonClick(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("InsertHorizontalRule", false, null);
                    break;

                case DocumentType.RichTextBox:
                    MessageBox.Show("该功能尚未实现！");
                    break;
            }
        }

        /// <summary>
        /// pasteHTML replaces the current selection range with the time text. hh is the 12-hour
        /// hour and no AM/PM marker is written, so 15:04:05 appears as 03:04:05.
        /// </summary>
        private void InsertDateTime_ButtonClick(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                {
                    mshtml.IHTMLDocument2 domDocument = (mshtml.IHTMLDocument2) ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.DomDocument;
                    ((mshtml.IHTMLTxtRange) domDocument.selection.createRange()).pasteHTML(DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                    break;
                }
                case DocumentType.RichTextBox:
                    MessageBox.Show("该功能尚未实现！");
                    break;
            }
        }

        /// <summary>
        /// The web path sends the CreateLink command for the current selection; rich-text tabs get
        /// a message box.
        /// </summary>
        private void InsertHyperLink_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("CreateLink", false, null);
                    break;

                case DocumentType.RichTextBox:
                    MessageBox.Show("该功能尚未实现！");
                    break;
            }
        }

        /// <summary>
        /// Shows the browser's print dialog for the current page; rich-text tabs get a message box.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).ShowPrintDialog();
                    break;

                case DocumentType.RichTextBox:
                    MessageBox.Show("该功能尚未实现！");
                    break;
            }
        }

        /// <summary>
        /// Shows the browser's print preview for the current page; rich-text tabs get a message
        /// box.
        /// </summary>
        private void btnPrintPriview_Click(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).ShowPrintPreviewDialog();
                    break;

                case DocumentType.RichTextBox:
                    MessageBox.Show("该功能尚未实现！");
                    break;
            }
        }

        /// <summary>
        /// Runs when the font color drop-down opens. The dialog starts at the stored ForeColor. On
        /// OK the new color is stored on the document first, so RefreshButton repaints the swatch
        /// from it and the apply step below reads it. On Cancel nothing changes.
        /// </summary>
        private void btnFontColor_DropDownOpening(object sender, EventArgs e)
        {
            this.colorDialog1.Color = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor = this.colorDialog1.Color;
                this.RefreshButton();
                switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
                {
                    case DocumentType.WebBrowser:
                    {
                        // The same HTML color conversion as in btnFontColor_ButtonClick.
                        string htmlColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor.Name;
                        if (!Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor.IsNamedColor)
                        {
                            htmlColor = "#" + htmlColor.Remove(0, 2);
                        }
                        ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("ForeColor", false, htmlColor);
                        break;
                    }
                    case DocumentType.RichTextBox:
                        ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor;
                        break;
                }
            }
        }

        /// <summary>
        /// The same steps as the font color drop-down, for HightLightColor: store, redraw the
        /// swatches, then apply it to the selection.
        /// </summary>
        private void btnFontBackColor_DropDownOpening(object sender, EventArgs e)
        {
            this.colorDialog1.Color = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor = this.colorDialog1.Color;
                this.RefreshButton();
                switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
                {
                    case DocumentType.WebBrowser:
                    {
                        string htmlColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor.Name;
                        if (!Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor.IsNamedColor)
                        {
                            htmlColor = "#" + htmlColor.Remove(0, 2);
                        }
                        ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("BackColor", false, htmlColor);
                        break;
                    }
                    case DocumentType.RichTextBox:
                        ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionBackColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].HightLightColor;
                        break;
                }
            }
        }

        /// <summary>
        /// The same steps for the document BackColor. The new color applies to the whole document,
        /// not the selection.
        /// </summary>
        private void btnDocumentBackGround_DropDownOpening(object sender, EventArgs e)
        {
            this.colorDialog1.Color = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].BackColor = this.colorDialog1.Color;
                this.RefreshButton();
                switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
                {
                    case DocumentType.WebBrowser:
                        ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.BackColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].BackColor;
                        break;

                    case DocumentType.RichTextBox:
                        ((RichTextBox)((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).BackColor = Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].BackColor;
                        break;
                }
            }
        }

        /// <summary>
        /// The web path sets the selection's font by family name. The rich-text path keeps the
        /// selection's size and style. When that fails, for example because SelectionFont is null
        /// over a selection with mixed fonts, the empty catch leaves the selection unchanged.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("FontName", false, this.comboBox1.Text);
                    break;

                case DocumentType.RichTextBox:
                    try
                    {
                        ((RichTextBox) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont = new Font(this.comboBox1.Text, ((RichTextBox) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont.Size, ((RichTextBox) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont.Style);
                    }
                    catch
                    {
                    }
                    break;
            }
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            int size;
            switch (Kernel.Documents[((MainForm) this.FindForm()).mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].Type)
            {
                case DocumentType.WebBrowser:
                    // The web path sends the level (1–7) of the selected FontSize, not the text.
                    // With no item selected, for instance after typing into the box, level 1 is
                    // sent.
                    size = (this.comboBox2.SelectedItem == null) ? 1 : ((FontSize) this.comboBox2.SelectedItem).Value;
                    ((WebBrowser) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).Document.ExecCommand("FontSize", false, size);
                    break;

                case DocumentType.RichTextBox:
                    // The rich-text path reads the box text as a point size, so choosing "18"
                    // gives 18 pt, while the web path sends level 5 for the same entry.
                    // int.TryParse sets size to 0 whenever the text is not an integer.
                    int.TryParse(this.comboBox2.Text, out size);
                    // The catch handles a failed first construction, such as a null SelectionFont
                    // over mixed fonts. In that case the selection gets a Regular font at the
                    // chosen size in the family named by the literal.
                    try
                    {
                        ((RichTextBox) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont = new Font(((RichTextBox) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont.Name, size, ((RichTextBox) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont.Style);
                    }
                    catch
                    {
                        ((RichTextBox) ((MainForm) this.FindForm()).mutiWebbrowser1.SelectedControl).SelectionFont = new Font("宋体", size, FontStyle.Regular);
                    }
                    break;
            }
        }

        /// <summary>
        /// Paints the whole area to be redrawn in solid blue.
        /// </summary>
        private void toolStripComboBox1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.Blue, e.ClipRectangle);
        }

        /// <summary>
        /// Disposes the components container only when disposing. SmileTool is in Controls, so
        /// base.Dispose disposes it along with this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the strip and its items. The AddRange order is the left-to-right order on the
        /// bar, and with HorizontalStackWithOverflow, items that do not fit the 777-pixel width
        /// move to the overflow menu. Layout is suspended while properties are set and resumed once
        /// at the end. The split buttons pair a click handler, which applies the stored color, with
        /// a DropDownOpening handler, which picks a new one. The combo boxes are left empty here
        /// for InitFont to fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorDialog1 = new ColorDialog();
            SmileTool = new SmileToolStrip();
            btnSave = new ToolStripButton();
            btnSaveAs = new ToolStripButton();
            btnRedo = new ToolStripButton();
            btnUndo = new ToolStripButton();
            btnBold = new ToolStripButton();
            btnItalic = new ToolStripButton();
            btnUnderLine = new ToolStripButton();
            btnRemoveLine = new ToolStripButton();
            btnFontColor = new ToolStripSplitButton();
            btnFontBackColor = new ToolStripSplitButton();
            btnDocumentBackGround = new ToolStripSplitButton();
            btnClearTextFormat = new ToolStripButton();
            btnClearElement = new ToolStripButton();
            comboBox1 = new ToolStripComboBox();
            comboBox2 = new ToolStripComboBox();
            btnAlignLeft = new ToolStripButton();
            btnAlignCenter = new ToolStripButton();
            btnAlignRight = new ToolStripButton();
            btnJustify = new ToolStripButton();
            btnItemSign = new ToolStripButton();
            btnNumberSign = new ToolStripButton();
            btnInsertImage = new ToolStripButton();
            btnInsertScreenShot = new ToolStripButton();
            btnInsertHorizonalLine = new ToolStripButton();
            this.InsertDateTime = new ToolStripButton();
            this.InsertHyperLink = new ToolStripButton();
            this.btnPrint = new ToolStripButton();
            this.btnPrintPriview = new ToolStripButton();
            SmileTool.SuspendLayout();
            base.SuspendLayout();
            SmileTool.AutoSize = false;
            SmileTool.BackColor = System.Drawing.Color.FromArgb(0x2b, 0xd7, 0xf4);
            SmileTool.BackgroundImage = SmileBook.Properties.Resources.ToolsBarBG;
            SmileTool.BackgroundImageLayout = ImageLayout.Stretch;
            SmileTool.Dock = DockStyle.Fill;
            SmileTool.GripStyle = ToolStripGripStyle.Hidden;
            SmileTool.Items.AddRange(new ToolStripItem[] { btnSave, btnSaveAs, btnRedo, btnUndo, btnBold, btnItalic, btnUnderLine, btnRemoveLine, btnFontColor, btnFontBackColor, btnDocumentBackGround, btnClearTextFormat, btnClearElement, comboBox1, comboBox2, btnAlignLeft, btnAlignCenter, btnAlignRight, btnJustify, btnItemSign, btnNumberSign, btnInsertImage, btnInsertScreenShot, btnInsertHorizonalLine, this.InsertDateTime, this.InsertHyperLink, this.btnPrint, this.btnPrintPriview });
            SmileTool.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            SmileTool.Location = new System.Drawing.Point(0, 0);
            SmileTool.Name = "SmileTool";
            SmileTool.RenderMode = ToolStripRenderMode.System;
            SmileTool.Size = new System.Drawing.Size(777, 24);
            SmileTool.TabIndex = 4;
            btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSave.Image = SmileBook.Properties.Resources.FileSave;
            btnSave.ImageScaling = ToolStripItemImageScaling.None;
            btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(23, 21);
            btnSave.Text = "保存";
            btnSave.Click += this.btnSave_Click;
            btnSaveAs.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSaveAs.Image = SmileBook.Properties.Resources.FileSaveAs;
            btnSaveAs.ImageScaling = ToolStripItemImageScaling.None;
            btnSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSaveAs.Name = "btnSaveAs";
            btnSaveAs.Size = new System.Drawing.Size(23, 21);
            btnSaveAs.Text = "另存为";
            btnSaveAs.Click += this.btnSaveAs_Click;
            btnRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnRedo.Image = SmileBook.Properties.Resources.Redo;
            btnRedo.ImageScaling = ToolStripItemImageScaling.None;
            btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRedo.Name = "btnRedo";
            btnRedo.Size = new System.Drawing.Size(23, 21);
            btnRedo.Text = "重做";
            btnRedo.Click += this.btnRedo_ButtonClick;
            btnUndo.BackColor = System.Drawing.Color.Transparent;
            btnUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnUndo.Image = SmileBook.Properties.Resources.Undo;
            btnUndo.ImageScaling = ToolStripItemImageScaling.None;
            btnUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUndo.Name = "btnUndo";
            btnUndo.Size = new System.Drawing.Size(23, 21);
            btnUndo.Text = "撤销";
            btnUndo.Click += this.btnUndo_ButtonClick;
            btnBold.BackColor = System.Drawing.Color.Transparent;
            btnBold.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnBold.Image = SmileBook.Properties.Resources.Bold;
            btnBold.ImageScaling = ToolStripItemImageScaling.None;
            btnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnBold.Name = "btnBold";
            btnBold.Size = new System.Drawing.Size(23, 21);
            btnBold.Text = "粗体";
            btnBold.Click += this.btnBold_Click;
            btnItalic.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnItalic.Image = SmileBook.Properties.Resources.Italic;
            btnItalic.ImageScaling = ToolStripItemImageScaling.None;
            btnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnItalic.Name = "btnItalic";
            btnItalic.Size = new System.Drawing.Size(23, 21);
            btnItalic.Text = "斜体";
            btnItalic.Click += this.btnItalic_Click;
            btnUnderLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnUnderLine.Image = SmileBook.Properties.Resources.Underline;
            btnUnderLine.ImageScaling = ToolStripItemImageScaling.None;
            btnUnderLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnUnderLine.Name = "btnUnderLine";
            btnUnderLine.Size = new System.Drawing.Size(23, 21);
            btnUnderLine.Text = "下划线";
            btnUnderLine.Click += this.btnUnderLine_Click;
            btnRemoveLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnRemoveLine.Image = SmileBook.Properties.Resources.Strikethrough;
            btnRemoveLine.ImageScaling = ToolStripItemImageScaling.None;
            btnRemoveLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRemoveLine.Name = "btnRemoveLine";
            btnRemoveLine.Size = new System.Drawing.Size(23, 21);
            btnRemoveLine.Text = "删除线";
            btnRemoveLine.Click += this.btnRemoveLine_Click;
            btnFontColor.BackColor = System.Drawing.Color.FromArgb(110, 170, 235);
            btnFontColor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnFontColor.Image = SmileBook.Properties.Resources.GroupBasicText;
            btnFontColor.ImageScaling = ToolStripItemImageScaling.None;
            btnFontColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFontColor.Name = "btnFontColor";
            btnFontColor.Size = new System.Drawing.Size(32, 21);
            btnFontColor.Text = "字体颜色";
            btnFontColor.ButtonClick += this.btnFontColor_ButtonClick;
            btnFontColor.DropDownOpening += this.btnFontColor_DropDownOpening;
            btnFontBackColor.BackColor = System.Drawing.Color.FromArgb(110, 170, 235);
            btnFontBackColor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnFontBackColor.Image = SmileBook.Properties.Resources.TextHighlightColorPicker;
            btnFontBackColor.ImageScaling = ToolStripItemImageScaling.None;
            btnFontBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFontBackColor.Name = "btnFontBackColor";
            btnFontBackColor.Size = new System.Drawing.Size(32, 21);
            btnFontBackColor.Text = "高亮字体";
            btnFontBackColor.Click += this.btnFontBackColor_Click;
            btnFontBackColor.DropDownOpening += this.btnFontBackColor_DropDownOpening;
            btnDocumentBackGround.BackColor = System.Drawing.Color.FromArgb(110, 170, 235);
            btnDocumentBackGround.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnDocumentBackGround.Image = SmileBook.Properties.Resources.FontFillBackColorPicker;
            btnDocumentBackGround.ImageScaling = ToolStripItemImageScaling.None;
            btnDocumentBackGround.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnDocumentBackGround.Name = "btnDocumentBackGround";
            btnDocumentBackGround.Size = new System.Drawing.Size(32, 21);
            btnDocumentBackGround.Text = "文档背景色";
            btnDocumentBackGround.ButtonClick += this.btnDocumentBackGround_ButtonClick;
            btnDocumentBackGround.DropDownOpening += this.btnDocumentBackGround_DropDownOpening;
            btnClearTextFormat.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnClearTextFormat.Image = SmileBook.Properties.Resources.ClearFormatting;
            btnClearTextFormat.ImageScaling = ToolStripItemImageScaling.None;
            btnClearTextFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnClearTextFormat.Name = "btnClearTextFormat";
            btnClearTextFormat.Size = new System.Drawing.Size(23, 21);
            btnClearTextFormat.Text = "格式刷";
            btnClearTextFormat.Click += this.btnClearTextFormat_Click;
            btnClearElement.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnClearElement.Image = SmileBook.Properties.Resources.Clear;
            btnClearElement.ImageScaling = ToolStripItemImageScaling.None;
            btnClearElement.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnClearElement.Name = "btnClearElement";
            btnClearElement.Size = new System.Drawing.Size(23, 21);
            btnClearElement.Text = "元素刷";
            btnClearElement.Click += this.btnClearElement_Click;
            comboBox1.AutoSize = false;
            comboBox1.FlatStyle = FlatStyle.Standard;
            comboBox1.Font = new System.Drawing.Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBox1.MaxDropDownItems = 35;
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(120, 20);
            comboBox1.SelectedIndexChanged += this.comboBox1_SelectedIndexChanged;
            comboBox2.AutoSize = false;
            comboBox2.FlatStyle = FlatStyle.Standard;
            comboBox2.Font = new System.Drawing.Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboBox2.MaxDropDownItems = 35;
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new System.Drawing.Size(45, 20);
            comboBox2.SelectedIndexChanged += this.comboBox2_SelectedIndexChanged;
            btnAlignLeft.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnAlignLeft.Image = SmileBook.Properties.Resources.AlignLeft;
            btnAlignLeft.ImageScaling = ToolStripItemImageScaling.None;
            btnAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignLeft.Name = "btnAlignLeft";
            btnAlignLeft.Size = new System.Drawing.Size(23, 21);
            btnAlignLeft.Text = "左对齐";
            btnAlignLeft.Click += this.btnAlignLeft_Click;
            btnAlignCenter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnAlignCenter.Image = SmileBook.Properties.Resources.AlignCenter;
            btnAlignCenter.ImageScaling = ToolStripItemImageScaling.None;
            btnAlignCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignCenter.Name = "btnAlignCenter";
            btnAlignCenter.Size = new System.Drawing.Size(23, 21);
            btnAlignCenter.Text = "居中";
            btnAlignCenter.Click += this.btnAlignCenter_Click;
            btnAlignRight.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnAlignRight.Image = SmileBook.Properties.Resources.AlignRight;
            btnAlignRight.ImageScaling = ToolStripItemImageScaling.None;
            btnAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnAlignRight.Name = "btnAlignRight";
            btnAlignRight.Size = new System.Drawing.Size(23, 21);
            btnAlignRight.Text = "右对齐";
            btnAlignRight.Click += this.btnAlignRight_Click;
            btnJustify.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnJustify.Image = SmileBook.Properties.Resources.AlignJustifyWithMixedLanguages;
            btnJustify.ImageScaling = ToolStripItemImageScaling.None;
            btnJustify.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnJustify.Name = "btnJustify";
            btnJustify.Size = new System.Drawing.Size(23, 21);
            btnJustify.Text = "两端对齐";
            btnJustify.Click += this.btnJustify_Click;
            btnItemSign.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnItemSign.Image = SmileBook.Properties.Resources.BulletListDefault;
            btnItemSign.ImageScaling = ToolStripItemImageScaling.None;
            btnItemSign.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnItemSign.Name = "btnItemSign";
            btnItemSign.Size = new System.Drawing.Size(23, 21);
            btnItemSign.Text = "项目符号";
            btnItemSign.Click += this.btnItemSign_Click;
            btnNumberSign.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnNumberSign.Image = SmileBook.Properties.Resources.NumberListDefault;
            btnNumberSign.ImageScaling = ToolStripItemImageScaling.None;
            btnNumberSign.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNumberSign.Name = "btnNumberSign";
            btnNumberSign.Size = new System.Drawing.Size(23, 21);
            btnNumberSign.Text = "序号";
            btnNumberSign.Click += this.btnNumberSign_Click;
            btnInsertImage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnInsertImage.Image = SmileBook.Properties.Resources.PictureEffectsShadowGallery;
            btnInsertImage.ImageScaling = ToolStripItemImageScaling.None;
            btnInsertImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnInsertImage.Name = "btnInsertImage";
            btnInsertImage.Size = new System.Drawing.Size(23, 21);
            btnInsertImage.Text = "出入图片";
            btnInsertImage.Click += this.btnInsertImage_Click;
            btnInsertScreenShot.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnInsertScreenShot.Image = SmileBook.Properties.Resources.ScreenShot;
            btnInsertScreenShot.ImageScaling = ToolStripItemImageScaling.None;
            btnInsertScreenShot.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnInsertScreenShot.Name = "btnInsertScreenShot";
            btnInsertScreenShot.Size = new System.Drawing.Size(23, 21);
            btnInsertScreenShot.Text = "出入屏幕截图";
            btnInsertScreenShot.Click += this.btnInsertScreenShot_Click;
            btnInsertHorizonalLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnInsertHorizonalLine.Image = SmileBook.Properties.Resources.ControlLineThicknessGallery;
            btnInsertHorizonalLine.ImageScaling = ToolStripItemImageScaling.None;
            btnInsertHorizonalLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnInsertHorizonalLine.Name = "btnInsertHorizonalLine";
            btnInsertHorizonalLine.Size = new System.Drawing.Size(23, 21);
            btnInsertHorizonalLine.Text = "出入水平线";
            btnInsertHorizonalLine.Click += this.btnInsertHorizonalLine_ButtonClick;
            this.InsertDateTime.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.InsertDateTime.Image = SmileBook.Properties.Resources.GroupHeaderFooterElements;
            this.InsertDateTime.ImageScaling = ToolStripItemImageScaling.None;
            this.InsertDateTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.InsertDateTime.Name = "InsertDateTime";
            this.InsertDateTime.Size = new System.Drawing.Size(23, 21);
            this.InsertDateTime.Text = "插入当前时间";
            this.InsertDateTime.Click += this.InsertDateTime_ButtonClick;
            this.InsertHyperLink.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.InsertHyperLink.Image = SmileBook.Properties.Resources.GroupBlogInsertLinks;
            this.InsertHyperLink.ImageScaling = ToolStripItemImageScaling.None;
            this.InsertHyperLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.InsertHyperLink.Name = "InsertHyperLink";
            this.InsertHyperLink.Size = new System.Drawing.Size(23, 21);
            this.InsertHyperLink.Text = "插入超链接";
            this.InsertHyperLink.Click += this.InsertHyperLink_Click;
            this.btnPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnPrint.Image = SmileBook.Properties.Resources.PrintHS;
            this.btnPrint.ImageScaling = ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(23, 20);
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += this.btnPrint_Click;
            this.btnPrintPriview.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnPrintPriview.Image = SmileBook.Properties.Resources.GroupPresentationViews;
            this.btnPrintPriview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintPriview.Name = "btnPrintPriview";
            this.btnPrintPriview.Size = new System.Drawing.Size(23, 20);
            this.btnPrintPriview.Text = "打印预览";
            this.btnPrintPriview.Click += this.btnPrintPriview_Click;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImage = SmileBook.Properties.Resources.ToolStripBG;
            base.Controls.Add(SmileTool);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            base.Name = "ToolsBar";
            base.Size = new System.Drawing.Size(777, 24);
            SmileTool.ResumeLayout(false);
            SmileTool.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Pairs a point size shown in comboBox2 with the HTML font size level, 1 to 7, that the
        /// web path sends. The constructor is private, so the only instances are the seven built in
        /// All.
        /// </summary>
        private class FontSize
        {
            /// <summary>
            /// Built on the first read of All and kept for the life of the process.
            /// </summary>
            private static List<FontSize> allFontSize;
            private int displaySize;
            private int valueSize;

            private FontSize(int display, int value)
            {
                this.displaySize = display;
                this.valueSize = value;
            }

            /// <summary>
            /// Clamps value to the range 1 to 7 and returns that level's entry. For example, 0 or
            /// less gives the 8-point entry, 9 gives the 36-point entry, and 3 gives All[2], the
            /// 12-point entry.
            /// </summary>
            public static FontSize Find(int value)
            {
                if (value < 1)
                {
                    return All[0];
                }
                if (value > 7)
                {
                    return All[6];
                }
                return All[value - 1];
            }

            /// <summary>
            /// The combo box displays this string, so its Text is the point size: 18 for level 5.
            /// </summary>
            public override string ToString()
            {
                return this.displaySize.ToString();
            }

            /// <summary>
            /// Level 1 is 8 pt, 2 is 10, 3 is 12, 4 is 14, 5 is 18, 6 is 24 and 7 is 36. Entries
            /// are in level order, so an entry's index is its level minus one, which Find relies
            /// on.
            /// </summary>
            public static List<FontSize> All
            {
                get
                {
                    if (allFontSize == null)
                    {
                        allFontSize = new List<FontSize>();
                        allFontSize.Add(new FontSize(8, 1));
                        allFontSize.Add(new FontSize(10, 2));
                        allFontSize.Add(new FontSize(12, 3));
                        allFontSize.Add(new FontSize(14, 4));
                        allFontSize.Add(new FontSize(18, 5));
                        allFontSize.Add(new FontSize(24, 6));
                        allFontSize.Add(new FontSize(36, 7));
                    }
                    return allFontSize;
                }
            }

            /// <summary>
            /// The HTML size level, 1 to 7, sent by the web path.
            /// </summary>
            public int Value
            {
                get
                {
                    return this.valueSize;
                }
            }

            /// <summary>
            /// The point size shown in the combo box.
            /// </summary>
            public int Display
            {
                get
                {
                    return this.displaySize;
                }
            }
        }
    }
}
