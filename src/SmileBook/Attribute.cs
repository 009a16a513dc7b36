/*
 * Opens a dialog that looks up one tree node's row in the node table by the node's Name. It shows
 * that row's columns in a categorized PropertyGrid through a NodeProperty. Time columns are turned
 * into text first. If no row matches, the grid stays empty and only the title is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using PropertyGridApplication;

namespace SmileBook
{
    /// <summary>
    /// 节点属性窗口，显示节点表中所存的该节点的属性。
    /// </summary>
    public class Attribute : SkinForm
    {
        private IContainer components;
        private Panel panel1;
        private PropertyGrid propertyGrid1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.propertyGrid1 = new PropertyGrid();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.Location = new Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new Size(335, 288);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.PropertySort = PropertySort.Categorized;
            this.propertyGrid1.ToolbarVisible = false;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.propertyGrid1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(335, 288);
            this.panel1.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CanResize = false;
            base.CaptionFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            base.ClientSize = new Size(341, 315);
            base.Controls.Add(this.panel1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Attribute";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "属性";
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public Attribute(TreeNode node)
        {
            this.InitializeComponent();
            this.Text = node.Text + " 属性";
            // The single ? is an OLE DB positional parameter; its value is bound by position, not
            // by the name given to AddWithValue.
            string sql = "Select [text],[type],[protectedtype],[createtime],[modifytime],[browsetime] From [node] Where [name]=?";
            DataTable dt = new DataTable();
            // Fill opens and closes the connection itself, so dt still holds the rows after both
            // objects are disposed here.
            using (OleDbConnection conn = new OleDbConnection(myDBO.connectionString))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn))
            {
                adapter.SelectCommand.Parameters.AddWithValue("?", node.Name);
                adapter.Fill(dt);
            }
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // Only the first row is used if several rows share the same name.
                this.propertyGrid1.SelectedObject = new NodeProperty(row["text"].ToString(), row["type"].ToString(), row["protectedtype"].ToString(),
                    TimeText(row["createtime"]), TimeText(row["modifytime"]), TimeText(row["browsetime"]));
            }
        }

        /// <summary>
        /// 时间列的显示文本，未记录的时间为空
        /// </summary>
        private static string TimeText(object value)
        {
            // A DateTime becomes zero-padded yyyy-MM-dd HH:mm:ss in 24-hour form; DBNull's
            // ToString is the empty string, so an unrecorded time shows blank.
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
            return value.ToString();
        }
    }
}
