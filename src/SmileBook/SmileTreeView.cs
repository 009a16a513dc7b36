/*
 * An owner-drawn TreeView that paints every node itself from bitmap skins in the project
 * resources, in one of three looks: selected, hover or normal. DrawNode renders each row into an
 * off-screen bitmap and copies it onto the control, while the mouse handlers paint hover and
 * pressed skins straight onto the control with CreateGraphics, so feedback does not wait for a
 * full repaint. Shared state ties them together: LastMouseOnNode is the row showing the hover
 * skin, _MouseClickNodeName is the row pressed between MouseDown and MouseUp, and ShowNodeName is
 * the node drawn as selected, matched by TreeNode.Name. All painting uses the same indent
 * arithmetic and the shared StringFormat.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Resources;


namespace SmileBook
{
    public class SmileTreeView : TreeView
    {
        /// <summary>
        /// The row currently painted with the hover skin by MouseMove; it becomes null after moving
        /// off every node or on MouseLeave, and tells the next move which row to restore to the
        /// normal skin.
        /// </summary>
        public TreeNode LastMouseOnNode = null;
        /// <summary>
        /// One StringFormat shared by every DrawString call; the constructor makes it left-aligned,
        /// vertically centred, and trimmed with an ellipsis when the text does not fit.
        /// </summary>
        StringFormat stringFormat = new StringFormat();
        private Font _selectNodeFont;
        private Font _normalNodeFont;
        private Color _selectNodeForeColor;
        private Color _normalNodeForeColor;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Pixels added after the level indent before the icon; with NodeImageWidth, text starts 16
        /// pixels after the icon's left edge, e.g. Indent 19 at level 1 puts the icon at x 24 and
        /// the text at x 40.
        /// </summary>
        private int AllNodeIndent = 5;
        private int NodeImageWidth = 16;
        /// <summary>
        /// Name of the node drawn in the selected skin; the mouse handlers skip repainting that
        /// row, so it keeps the skin while hovered.
        /// </summary>
        private string _ShowNodeName = "";
        /// <summary>
        /// Name of the node under the last MouseDown, cleared on MouseUp; DrawNode treats it like
        /// ShowNodeName, so a repaint during the press keeps the pressed row selected.
        /// </summary>
        private string _MouseClickNodeName = "";

        public SmileTreeView()
        {
            InitializeComponent();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat.FormatFlags = StringFormatFlags.LineLimit; //限制在一个矩形
        }

        /// <summary>
        /// The setter calls Invalidate(false), which leaves child controls alone, so DrawNode moves
        /// the selected skin to the node whose Name matches; several nodes sharing that Name would
        /// all be drawn selected.
        /// </summary>
        public string ShowNodeName
        {
            get
            {
                return _ShowNodeName;
            }
            set
            {
                _ShowNodeName = value;
                Invalidate(false);
            }
        }

        /// <summary>
        /// Falls back to the control Font while unset or set to null; the setter does not repaint,
        /// so a change shows at the next repaint.
        /// </summary>
        [Category("Smile外观")]
        public Font SelectNodeFont
        {
            get
            {
                if (this._selectNodeFont == null)
                {
                    return this.Font;
                }
                else
                {
                    return this._selectNodeFont;
                }
            }
            set
            {
                this._selectNodeFont = value;
            }
        }

        /// <summary>
        /// Same fallback as SelectNodeFont; used for the text of hover, normal and pressed rows.
        /// </summary>
        [Category("Smile外观")]
        public Font NormalNodeFont
        {
            get
            {
                if (this._normalNodeFont == null)
                {
                    return this.Font;
                }
                else
                {
                    return this._normalNodeFont;
                }
            }
            set
            {
                this._normalNodeFont = value;
            }
        }

        /// <summary>
        /// Color.Empty counts as unset and falls back to ForeColor, so assigning Color.Empty
        /// restores the inherited colour; no repaint is triggered.
        /// </summary>
        [Category("Smile外观")]
        public Color SelectNodeForeColor
        {
            get
            {
                if (this._selectNodeForeColor == Color.Empty)
                {
                    return this.ForeColor;
                }
                else
                {
                    return this._selectNodeForeColor;
                }
            }
            set
            {
                this._selectNodeForeColor = value;
            }
        }

        /// <summary>
        /// Same rule as SelectNodeForeColor; used for the text of hover, normal and pressed rows.
        /// </summary>
        [Category("Smile外观")]
        public Color NormalNodeForeColor
        {
            get
            {
                if (this._normalNodeForeColor == Color.Empty)
                {
                    return this.ForeColor;
                }
                else
                {
                    return this._normalNodeForeColor;
                }
            }
            set
            {
                this._normalNodeForeColor = value;
            }
        }
        /// <summary>
        /// Worked out on every read: the screen cursor position is converted to client coordinates
        /// and the node there, or null, is returned; hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public TreeNode MouseOnNode
        {
            get
            {
                return this.GetNodeAt(this.PointToClient(MousePosition));
            }
        }

        /// <summary>
        /// Handles DrawNode for every node; with DrawDefault false none of the stock drawing
        /// remains, so this must paint the whole row itself.
        /// </summary>
        private void SmileTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = false;
            Rectangle rect = e.Node.Bounds;
            if (rect.Width == 0)
            {
                return;
            }

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // The bitmap spans the full control width and one row's height, so inside it the row
            // top is y 0; it is copied onto the control at the row's Y at the end.
            using (Bitmap BMP = new Bitmap(this.Width, e.Node.Bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(BMP))
                {

                    // A matching node gets the selected skin, the selected font and colour, and
                    // its SelectedImageIndex or SelectedImageKey icon.
                    if (e.Node.Name == ShowNodeName || e.Node.Name == _MouseClickNodeName) //当前页面对应的节点，选中，注意同前一个比较时的方式
                    {

                        // The left cap sits at x 4, and the centre starts after it and is Width
                        // minus both cap widths wide, so it runs 4 pixels into the right cap,
                        // which is drawn last over the overlap; e.g. Width 200 with caps 10 and 12
                        // gives a centre from 14 to 192 and a right cap from 188 to 200.
                        g.DrawImage(Properties.Resources.TreeViewSelectedNodeBackGroundLeft, 4, 0);

                        using (TextureBrush brush = new TextureBrush(Properties.Resources.TreeViewSelectedNodeBackGroundCenter))
                        {
                            // Offsetting the brush by the row's Y ties the texture's vertical
                            // tiling phase to the row's position rather than to the bitmap top.
                            brush.TranslateTransform(0, e.Node.Bounds.Y);
                            g.FillRectangle(brush, new Rectangle(Properties.Resources.TreeViewSelectedNodeBackGroundLeft.Width + 4, 0, this.Width - Properties.Resources.TreeViewSelectedNodeBackGroundLeft.Width - Properties.Resources.TreeViewSelectedNodeBackGroundRight.Width, e.Node.Bounds.Height));
                        }

                        g.DrawImage(Properties.Resources.TreeViewSelectedNodeBackGroundRight, this.Width - Properties.Resources.TreeViewSelectedNodeBackGroundRight.Width, 0);

                        //BMP作为中间层，是为了给文本上抗锯齿

                        using (Brush textBrush = new SolidBrush(this.SelectNodeForeColor))
                            g.DrawString(e.Node.Text, this.SelectNodeFont, textBrush, new Rectangle(Indent * e.Node.Level + AllNodeIndent + NodeImageWidth, 4, this.Width - Indent * e.Node.Level - AllNodeIndent - NodeImageWidth, e.Node.Bounds.Height - 4), stringFormat);

                        // The icon goes at Indent*Level + 5, y 3, in the 16 pixels left free
                        // before the text, which starts 4 pixels down and runs to the right edge;
                        // SelectedImageIndex wins over SelectedImageKey, and with neither set no
                        // icon is drawn.
                        if (this.ImageList != null)
                        {
                            if (e.Node.SelectedImageIndex >= 0)
                            {
                                g.DrawImage(this.ImageList.Images[e.Node.SelectedImageIndex], Indent * e.Node.Level + AllNodeIndent, 3);
                            }
                            else if (e.Node.SelectedImageKey != null && e.Node.SelectedImageKey != "")
                            {
                                g.DrawImage(this.ImageList.Images[e.Node.SelectedImageKey], Indent * e.Node.Level + AllNodeIndent, 3);
                            }
                        }
                    }
                    else
                    {
                        // The cursor must lie strictly inside the row bounds, edges excluded, and
                        // the left button must be up, so a row under a pressing or dragging cursor
                        // is drawn in the normal skin.
                        Point mouse = this.PointToClient(System.Windows.Forms.Control.MousePosition);
                        if (mouse.X > e.Bounds.X && mouse.X < (e.Bounds.X + e.Bounds.Width) && mouse.Y > e.Bounds.Y && mouse.Y < (e.Bounds.Y + e.Bounds.Height) && System.Windows.Forms.Control.MouseButtons != MouseButtons.Left)//显示悬浮状态
                        {
                            //底色
                            g.DrawImage(Properties.Resources.TreeViewMouseOnLeft, 4, 0);

                            using (TextureBrush brush = new TextureBrush(Properties.Resources.TreeViewMouseOnCenter))
                            {
                                brush.TranslateTransform(0, e.Node.Bounds.Y);
                                g.FillRectangle(brush, new Rectangle(Properties.Resources.TreeViewMouseOnLeft.Width + 4, 0, this.Width - Properties.Resources.TreeViewMouseOnLeft.Width - Properties.Resources.TreeViewMouseOnRight.Width, e.Node.Bounds.Height));
                            }

                            g.DrawImage(Properties.Resources.TreeViewMouseOnRight, this.Width - Properties.Resources.TreeViewMouseOnRight.Width, 0);

                            using (Brush textBrush = new SolidBrush(this.NormalNodeForeColor))
                                g.DrawString(e.Node.Text, this.NormalNodeFont, textBrush, new Rectangle(Indent * e.Node.Level + AllNodeIndent + NodeImageWidth, 4, this.Width - Indent * e.Node.Level - AllNodeIndent - NodeImageWidth, e.Node.Bounds.Height - 4), stringFormat);

                            // For non-root nodes the icon is drawn only when the row lies below
                            // the previous visible node's row; the || short-circuit means root
                            // nodes skip that comparison.
                            if (this.ImageList != null)
                            {
                                if (e.Node.Level == 0 || e.Node.Bounds.Y > e.Node.PrevVisibleNode.Bounds.Y) //e.Node.PrevVisibleNode可能为空
                                {
                                    if (e.Node.ImageIndex >= 0)
                                    {
                                        g.DrawImage(this.ImageList.Images[e.Node.ImageIndex], Indent * e.Node.Level + AllNodeIndent, 3);
                                    }
                                    else if (e.Node.ImageKey != null && e.Node.ImageKey != "")
                                    {
                                        g.DrawImage(this.ImageList.Images[e.Node.ImageKey], Indent * e.Node.Level + AllNodeIndent, 3);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Normal rows fill the whole bitmap with the tiled normal texture and
                            // have no end caps.
                            using (TextureBrush brush = new TextureBrush(Properties.Resources.TreeViewNormal))
                            {
                                brush.TranslateTransform(0, e.Node.Bounds.Y);
                                g.FillRectangle(brush, new Rectangle(0, 0, this.Width, e.Node.Bounds.Height));
                            }

                            using (Brush textBrush = new SolidBrush(this.NormalNodeForeColor))
                                g.DrawString(e.Node.Text, this.NormalNodeFont, textBrush, new Rectangle(Indent * e.Node.Level + AllNodeIndent + NodeImageWidth, 4, this.Width - Indent * e.Node.Level - AllNodeIndent - NodeImageWidth, e.Node.Bounds.Height - 4), stringFormat);

                            if (this.ImageList != null)
                            {
                                if (e.Node.Level == 0 || e.Node.Bounds.Y > e.Node.PrevVisibleNode.Bounds.Y) //e.Node.PrevVisibleNode可能为空
                                {
                                    if (e.Node.ImageIndex >= 0)
                                    {
                                        g.DrawImage(this.ImageList.Images[e.Node.ImageIndex], Indent * e.Node.Level + AllNodeIndent, 3);
                                    }
                                    else if (e.Node.ImageKey != null && e.Node.ImageKey != "")
                                    {
                                        g.DrawImage(this.ImageList.Images[e.Node.ImageKey], Indent * e.Node.Level + AllNodeIndent, 3);
                                    }
                                }
                            }
                        }
                    }
                    // Copies the finished row to x 0 at the row's Y across the full control width;
                    // nothing drawn to g is visible until this call.
                    e.Graphics.DrawImage(BMP, 0, e.Bounds.Y);
                }
            }
        }

        /// <summary>
        /// Does work only when the node under the pointer changes, or when the pointer has left all
        /// nodes with the left button up; while the left button is held off any node, the last row
        /// keeps its hover skin and LastMouseOnNode is kept.
        /// </summary>
        private void SmileTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode MouseNode = this.GetNodeAt(e.X, e.Y);
            if ((MouseNode != null && !MouseNode.Equals(LastMouseOnNode)) || (MouseNode == null && LastMouseOnNode != null && e.Button != MouseButtons.Left)) //切换刷新
            {
                Graphics g = this.CreateGraphics();
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                // Restores the previous hover row to the normal skin, this time in control
                // coordinates, so every y adds the row's Bounds.Y; the ShowNodeName row is left
                // alone so it keeps its selected skin.
                if (LastMouseOnNode != null && LastMouseOnNode.Name != this.ShowNodeName)
                {
                    using (TextureBrush brush = new TextureBrush(Properties.Resources.TreeViewNormal))
                    {
                        brush.TranslateTransform(0, LastMouseOnNode.Bounds.Y);
                        g.FillRectangle(brush, new Rectangle(0, LastMouseOnNode.Bounds.Y, this.Width, LastMouseOnNode.Bounds.Height));
                    }

                    using (Brush textBrush = new SolidBrush(this.NormalNodeForeColor))
                        g.DrawString(LastMouseOnNode.Text, NormalNodeFont, textBrush, new Rectangle(Indent * LastMouseOnNode.Level + AllNodeIndent + NodeImageWidth, LastMouseOnNode.Bounds.Top + 4, this.Width - Indent * LastMouseOnNode.Level - AllNodeIndent - NodeImageWidth, LastMouseOnNode.Bounds.Height-4), stringFormat);

                    if (this.ImageList != null)
                    {
                        if (LastMouseOnNode.ImageIndex >= 0)
                        {
                            g.DrawImage(this.ImageList.Images[LastMouseOnNode.ImageIndex], Indent * LastMouseOnNode.Level + AllNodeIndent, LastMouseOnNode.Bounds.Y + 3);
                        }
                        else if (LastMouseOnNode.ImageKey != null && LastMouseOnNode.ImageKey != "")
                        {
                            g.DrawImage(this.ImageList.Images[LastMouseOnNode.ImageKey], Indent * LastMouseOnNode.Level + AllNodeIndent, LastMouseOnNode.Bounds.Y + 3);
                        }
                    }
                }


                // Paints the hover skin on the new row with the same cap-and-centre layout as
                // DrawNode, shifted to the row's Y; the ShowNodeName row is skipped.
                if (MouseNode != null && MouseNode.Name != this.ShowNodeName)
                {
                    g.DrawImage(Properties.Resources.TreeViewMouseOnLeft, 4, MouseNode.Bounds.Y);
                    using (TextureBrush brush = new TextureBrush(Properties.Resources.TreeViewMouseOnCenter))
                    {
                        brush.TranslateTransform(0, MouseNode.Bounds.Y);
                        g.FillRectangle(brush, new Rectangle(Properties.Resources.TreeViewMouseOnLeft.Width + 4, MouseNode.Bounds.Y, this.Width - Properties.Resources.TreeViewMouseOnLeft.Width - Properties.Resources.TreeViewMouseOnRight.Width, MouseNode.Bounds.Height));
                    }

                    g.DrawImage(Properties.Resources.TreeViewMouseOnRight, this.Width - Properties.Resources.TreeViewMouseOnRight.Width, MouseNode.Bounds.Y);


                    using (Brush textBrush = new SolidBrush(this.NormalNodeForeColor))
                        g.DrawString(MouseNode.Text, NormalNodeFont, textBrush, new Rectangle(Indent * MouseNode.Level + AllNodeIndent + NodeImageWidth, MouseNode.Bounds.Top + 4, this.Width - Indent * MouseNode.Level - AllNodeIndent - NodeImageWidth, MouseNode.Bounds.Height - 4), stringFormat);

                    if (this.ImageList != null)
                    {
                        if (MouseNode.ImageIndex >= 0)
                        {
                            g.DrawImage(this.ImageList.Images[MouseNode.ImageIndex], Indent * MouseNode.Level + AllNodeIndent, MouseNode.Bounds.Y + 3);
                        }
                        else if (MouseNode.ImageKey != null && MouseNode.ImageKey != "")
                        {
                            g.DrawImage(this.ImageList.Images[MouseNode.ImageKey], Indent * MouseNode.Level + AllNodeIndent, MouseNode.Bounds.Y + 3);
                        }
                    }
                }
                // Stores the row now hovered, or null after leaving all nodes, for the next move
                // and for MouseLeave.
                if (MouseNode != LastMouseOnNode)
                {
                    LastMouseOnNode = MouseNode;
                }
                // The Graphics from CreateGraphics belongs to the caller, so it is released once
                // both rows are painted.
                g.Dispose();
            }
        }


        /// <summary>
        /// 递归取得指定名称（name）的节点TreeNode. 返回null可以表示没找到.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodes"></param>
        /// <returns></returns>
        public TreeNode GetNodeByName(string nodeName, TreeNodeCollection nodes)
        {

            // Each pass first asks the whole collection whether it holds the key, which
            // ContainsKey matches against TreeNode.Name, so a match at this level wins before any
            // child is searched; otherwise node i's children are searched depth first. E.g. with
            // roots A and B and "x" under B, pass 0 finds no "x" among the roots and A has no
            // children, and pass 1 searches B.Nodes and returns "x". An empty collection returns
            // null at once.
            for (int i = 0; i < nodes.Count; i++)
            {
                if (nodes.ContainsKey(nodeName))
                    return nodes[nodeName];
                else
                {
                    if (nodes[i].Nodes.Count > 0)
                    {
                        TreeNode res = this.GetNodeByName(nodeName, nodes[i].Nodes);
                        if (res != null)
                            return res;
                    }
                }
            }
            return null;
        }


        private void SmileTreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking empty space, where GetNodeAt returns null, does nothing.
            TreeNode currentNode = this.GetNodeAt(e.Location);
            if (currentNode != null)
            {
                if (currentNode.IsExpanded == true)
                {
                    currentNode.Expand();
                }
                else
                {
                    currentNode.Collapse();
                }
            }
        }

        /// <summary>
        /// When the mouse leaves the control, the last hovered node is repainted with the normal
        /// skin unless it is the ShowNodeName node, and LastMouseOnNode is cleared so that coming
        /// back onto the same node shows its hover skin again.
        /// </summary>
        private void SmileTreeView_MouseLeave(object sender, EventArgs e)
        {
            if (this.LastMouseOnNode != null && LastMouseOnNode.Name != this.ShowNodeName)
            {
                using (Graphics g = this.CreateGraphics())
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    // The same normal-skin repaint as in MouseMove, at the row's control Y.
                    using (TextureBrush brush = new TextureBrush(Properties.Resources.TreeViewNormal))
                    {
                        brush.TranslateTransform(0, this.LastMouseOnNode.Bounds.Y);
                        g.FillRectangle(brush, new Rectangle(0, this.LastMouseOnNode.Bounds.Y, this.Width, LastMouseOnNode.Bounds.Height));
                    }

                    using (Brush textBrush = new SolidBrush(this.NormalNodeForeColor))
                        g.DrawString(LastMouseOnNode.Text, NormalNodeFont, textBrush, new Rectangle(Indent * this.LastMouseOnNode.Level + AllNodeIndent + NodeImageWidth, this.LastMouseOnNode.Bounds.Top + 4, this.Width - Indent * this.LastMouseOnNode.Level - AllNodeIndent - NodeImageWidth, this.LastMouseOnNode.Bounds.Height-4), stringFormat);

                    if (this.ImageList != null)
                    {
                        if (LastMouseOnNode.ImageIndex >= 0)
                        {
                            g.DrawImage(this.ImageList.Images[LastMouseOnNode.ImageIndex], Indent * LastMouseOnNode.Level + AllNodeIndent, LastMouseOnNode.Bounds.Y + 3);
                        }
                        else if (LastMouseOnNode.ImageKey != null && LastMouseOnNode.ImageKey != "")
                        {
                            g.DrawImage(this.ImageList.Images[LastMouseOnNode.ImageKey], Indent * LastMouseOnNode.Level + AllNodeIndent, LastMouseOnNode.Bounds.Y + 3);
                        }
                    }
                }
            }
            this.LastMouseOnNode = null;
        }

        /// <summary>
        /// Gives immediate pressed feedback: it records the node's Name for DrawNode and paints the
        /// selected background straight onto the control, with the normal font and colour for the
        /// text. A press on empty space changes nothing.
        /// </summary>
        private void SmileTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode MouseNode = this.GetNodeAt(e.X, e.Y);
            if (MouseNode != null)
            {
                _MouseClickNodeName = MouseNode.Name;
                using (Graphics g = this.CreateGraphics())
                {

                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    g.DrawImage(Properties.Resources.TreeViewSelectedNodeBackGroundLeft, 4, MouseNode.Bounds.Y);

                    using (TextureBrush brush = new TextureBrush(Properties.Resources.TreeViewSelectedNodeBackGroundCenter))
                    {
                        brush.TranslateTransform(0, MouseNode.Bounds.Y);
                        g.FillRectangle(brush, new Rectangle(Properties.Resources.TreeViewSelectedNodeBackGroundLeft.Width + 4, MouseNode.Bounds.Y, this.Width - Properties.Resources.TreeViewSelectedNodeBackGroundLeft.Width - Properties.Resources.TreeViewSelectedNodeBackGroundRight.Width, MouseNode.Bounds.Height));
                    }

                    g.DrawImage(Properties.Resources.TreeViewSelectedNodeBackGroundRight, this.Width - Properties.Resources.TreeViewSelectedNodeBackGroundRight.Width, MouseNode.Bounds.Y);
                    using (Brush textBrush = new SolidBrush(this.NormalNodeForeColor))
                        g.DrawString(MouseNode.Text, NormalNodeFont, textBrush, new Rectangle(Indent * MouseNode.Level + AllNodeIndent + NodeImageWidth, MouseNode.Bounds.Top + 4, this.Width - Indent * MouseNode.Level - AllNodeIndent - NodeImageWidth, MouseNode.Bounds.Height-4), stringFormat);

                    if (this.ImageList != null)
                    {
                        if (MouseNode.ImageIndex >= 0)
                        {
                            g.DrawImage(this.ImageList.Images[MouseNode.ImageIndex], Indent * MouseNode.Level + AllNodeIndent, MouseNode.Bounds.Y + 3);
                        }
                        else if (MouseNode.ImageKey != null && MouseNode.ImageKey != "")
                        {
                            g.DrawImage(this.ImageList.Images[MouseNode.ImageKey], Indent * MouseNode.Level + AllNodeIndent, MouseNode.Bounds.Y + 3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the pressed name and invalidates the whole control, so DrawNode repaints every
        /// row and the pressed row returns to normal unless it matches ShowNodeName.
        /// </summary>
        private void SmileTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            _MouseClickNodeName = "";
            Invalidate();
        }

        /// <summary>
        /// Disposes the components container, if one was assigned, before the base TreeView.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OwnerDrawAll hands all node drawing to the DrawNode handler; ItemHeight 22 sets the row
        /// height that every bitmap and text rectangle follows, e.g. text 18 pixels tall starting 4
        /// pixels below the row top. The handlers wired here share LastMouseOnNode and
        /// _MouseClickNodeName.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AllowDrop = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ItemHeight = 22;
            this.LineColor = System.Drawing.Color.Black;
            this.ShowLines = false;
            this.ShowNodeToolTips = true;
            this.ShowPlusMinus = false;
            this.ShowRootLines = false;
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SmileTreeView_MouseDoubleClick);
            this.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.SmileTreeView_DrawNode);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SmileTreeView_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SmileTreeView_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SmileTreeView_MouseDown);
            this.MouseLeave += new System.EventHandler(this.SmileTreeView_MouseLeave);
            this.ResumeLayout(false);

        }

    }
}
