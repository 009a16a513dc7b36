/*
 * Wraps one lazily created OleDb connection to SmileBook.mdb in the startup folder, shared by
 * every call. Reading Connecting creates it on first use and reopens it whenever it is not open,
 * so callers never open it themselves; OpenConn(false) only closes it, and the next access reopens
 * it. Queries fill a DataTable the caller supplies and report failure as false, while commands
 * return the affected row count or -1 on a database error.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 数据库操作：程序目录下的 SmileBook.mdb，共用一个连接
    /// </summary>
    static class myDBO
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static readonly string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\SmileBook.mdb";

        /// <summary>
        /// Null until Connecting first runs; after that the same object is reused.
        /// </summary>
        private static OleDbConnection conn;

        /// <summary>
        /// 共用的连接，未打开时先打开
        /// </summary>
        public static OleDbConnection Connecting
        {
            get
            {
                if (conn == null)
                    conn = new OleDbConnection(connectionString);
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                return conn;
            }
        }

        /// <summary>
        /// 打开或关闭共用的连接
        /// </summary>
        public static void OpenConn(bool open)
        {
            if (open)
            {
                // Reading Connecting opens the connection.
                OleDbConnection opened = Connecting;
            }
            else if (conn != null)
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 在共用的连接上查询，结果加入 dt；出错时返回 false
        /// </summary>
        public static bool Select(string sql, ref DataTable dt)
        {
            try
            {
                // Connecting can throw OleDbException when opening fails; this catch turns that
                // into false as well.
                return Selects(Connecting, sql, ref dt);
            }
            catch (OleDbException)
            {
                return false;
            }
        }

        /// <summary>
        /// 在指定的连接上查询，结果加入 dt；出错时返回 false
        /// </summary>
        public static bool Selects(OleDbConnection connection, string sql, ref DataTable dt)
        {
            try
            {
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, connection))
                {
                    // Fill adds rows to whatever dt already holds, so reusing a table collects the
                    // results of several queries.
                    adapter.Fill(dt);
                }
                return true;
            }
            catch (OleDbException)
            {
                return false;
            }
        }

        /// <summary>
        /// 插入记录，插入了一行时返回 true
        /// </summary>
        public static bool Insert(string sql)
        {
            // Any positive count counts as success, so both -1 from an error and 0 from no
            // affected row give false.
            return Execute(sql) > 0;
        }

        /// <summary>
        /// 更新记录，返回更新的行数；出错时返回 -1
        /// </summary>
        public static int Update(string sql)
        {
            return Execute(sql);
        }

        /// <summary>
        /// 删除记录，返回删除的行数；出错时返回 -1
        /// </summary>
        public static int Delete(string sql)
        {
            return Execute(sql);
        }

        private static int Execute(string sql)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand(sql, Connecting))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (OleDbException)
            {
                return -1;
            }
        }
    }
}
