/*
 * Exercises the password dialogs Encryption and DecyDoc, the Attribute property window and the
 * Configure startup box against the real node table. Each test makes a document with a GUID name
 * and records it in created; Dispose deletes those rows and removes them from Kernel.Documents.
 * The OleDb types come from the assembly referenced under the "program" alias. StoredProtection
 * reads the protection straight from the table, so it can be compared with what the in-memory
 * Document reports. The registry test puts back whatever Run value it found.
 */
extern alias program;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using SmileBook;
using Xunit;
using OleDbCommand = program::System.Data.OleDb.OleDbCommand;
using OleDbDataAdapter = program::System.Data.OleDb.OleDbDataAdapter;
using static SmileBook.Tests.Reflect;

namespace SmileBook.Tests
{
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// Names of the rows this class inserts. Dispose deletes each of them even when an assert
        /// failed partway through a test.
        /// </summary>
        readonly List<string> created = new List<string>();

        public void Dispose()
        {
            foreach (string name in created)
            {
                // The ? is OleDb's positional placeholder, filled by the parameter added next, so
                // the name is not joined into the SQL.
                using (OleDbCommand cmd = new OleDbCommand("DELETE FROM [node] WHERE [name]=?", myDBO.Connecting))
                {
                    cmd.Parameters.AddWithValue("?", name);
                    cmd.ExecuteNonQuery();
                }
                Kernel.Documents.Remove(name);
            }
        }

        /// <summary>Types the passwords into the dialog's boxes and clicks the named button handler.</summary>
        static void Click(Form form, string handler, params string[] passwords)
        {
            // Password boxes are textBox1, textBox2 and so on, in order. For Encryption that is
            // the password and its confirmation; for DecyDoc it is just the one box.
            for (int i = 0; i < passwords.Length; i++)
                Field<TextBox>(form, "textBox" + (i + 1)).Text = passwords[i];
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>A new text document in the node table and in Kernel.Documents, as MainForm creates one.</summary>
        TreeNode NewDocument(string body)
        {
            // The connection is opened first, because the document goes into the node table and
            // Dispose and StoredProtection later read through myDBO.Connecting.
            myDBO.OpenConn(true);
            // The "N" format gives 32 hex digits with no dashes, so each row name is unique across
            // tests.
            string name = "test" + Guid.NewGuid().ToString("N");
            created.Add(name);
            Kernel.Documents.Add(new Document(name, "加密测试", DocumentType.TextBox, body, 7, ""));
            // The node carries only the title and the name; the dialogs reach the document through
            // the name.
            return new TreeNode("加密测试") { Name = name };
        }

        /// <summary>The protection the node table holds, as a fresh start of the program reads it.</summary>
        static ProtectedType StoredProtection(TreeNode node)
        {
            DataTable dt = new DataTable();
            using (OleDbDataAdapter adapter = new OleDbDataAdapter("Select [protectedtype] from [node] where [name]=?", myDBO.Connecting))
            {
                adapter.SelectCommand.Parameters.AddWithValue("?", node.Name);
                adapter.Fill(dt);
            }
            // Rows[0] expects exactly the row NewDocument made. Its text goes through
            // Kernel.ProtectedTypeFromString, as a fresh start of the program would read it.
            return Kernel.ProtectedTypeFromString(dt.Rows[0][0].ToString());
        }

        TreeNode EncryptedDocument(string body, string password)
        {
            TreeNode node = NewDocument(body);
            Encryption en = new Encryption(node);
            // The same password is given twice, and the dialog must close with OK for the document
            // to count as encrypted.
            Click(en, "button1_Click", password, password);
            Assert.Equal(DialogResult.OK, en.DialogResult);
            return node;
        }

        [Fact]
        public void EncryptingStoresCipherTextAndProtection()
        {
            // The body holds the startup path. The decryption check below expects it to be
            // replaced by the #SmileBookASP# marker before ciphering.
            string body = "图片 <img src=\"" + Application.StartupPath + "\\UserData\\FileImages\\a.png\">";
            TreeNode node = EncryptedDocument(body, "secret77");
            string stored = Kernel.Documents[node.Name].DocumentText;
            Assert.DoesNotContain("图片", stored);
            // Opening the document asks for the password when its protection is DES.
            Assert.Equal(ProtectedType.DES, Kernel.Documents[node.Name].ProtectedType);
            Assert.Equal(ProtectedType.DES, StoredProtection(node));
            // The DES key is the first 8 characters of the password's MD5 from SecurityClass,
            // which lets the test decrypt the stored text on its own.
            string key = SecurityClass.EnMd5("secret77").Substring(0, 8);
            Assert.Equal("图片 <img src=\"#SmileBookASP#\\UserData\\FileImages\\a.png\">", SecurityClass.DecryptDES(stored, key));
        }

        [Fact]
        public void BadPasswordsAreRefusedWithTheirMessages()
        {
            TreeNode node = NewDocument("正文");
            Encryption en = new Encryption(node);
            // Five characters is refused for its length, then two different entries are refused as
            // a mismatch. The dialog stays at Cancel and the table keeps None.
            Click(en, "button1_Click", "12345", "12345");
            Assert.Equal("密码长度不对，请重新输入!", Field<Label>(en, "label1").Text);
            Click(en, "button1_Click", "secret77", "secret78");
            Assert.Equal("两次输入的密码不一致！", Field<Label>(en, "label1").Text);
            Assert.Equal(DialogResult.Cancel, en.DialogResult);
            Assert.Equal(ProtectedType.None, StoredProtection(node));

            node = EncryptedDocument("正文", "secret77");
            // button1 (view once) and button2 (decrypt) must check the password the same way. A
            // new DecyDoc each round starts from a clean label and result.
            foreach (string handler in new[] { "button1_Click", "button2_Click" })
            {
                DecyDoc de = new DecyDoc(node, Kernel.Documents[node.Name].DocumentText);
                Click(de, handler, "short");
                Assert.Equal("密码长度不对，请重新输入!", Field<Label>(de, "label1").Text);
                Click(de, handler, "secret78");
                Assert.Equal("密码错误！", Field<Label>(de, "label1").Text);
                Assert.Equal(DialogResult.Cancel, de.DialogResult);
            }
            // Failed attempts in either dialog leave the document protected.
            Assert.Equal(ProtectedType.DES, Kernel.Documents[node.Name].ProtectedType);
        }

        [Fact]
        public void ViewingOnceShowsTheTextAndKeepsItEncrypted()
        {
            string body = "链接 " + Application.StartupPath + "\\x.htm";
            TreeNode node = EncryptedDocument(body, "secret77");
            string cipher = Kernel.Documents[node.Name].DocumentText;
            DecyDoc de = new DecyDoc(node, cipher);
            Click(de, "button1_Click", "secret77");
            Assert.Equal(DialogResult.OK, de.DialogResult);
            // Viewing puts the plain text, with the startup path back in place of the marker, into
            // Kernel.DeCypherDocumentText. The document's own text stays cipher.
            Assert.Equal(body, Kernel.DeCypherDocumentText);
            // Writing the document back keeps the stored protection and the view-once state.
            Kernel.Documents[node.Name].UpateDatabase();
            Assert.Equal(ProtectedType.DES, StoredProtection(node));
            // ShowUserDocument opens the tab because the protection now reads other than DES...
            Assert.Equal(ProtectedType.OnceView, Kernel.Documents[node.Name].ProtectedType);
            // ...and the next opening finds it DES again, with the body still encrypted.
            Assert.Equal(ProtectedType.DES, Kernel.Documents[node.Name].ProtectedType);
            Assert.Equal(cipher, Kernel.Documents[node.Name].DocumentText);
            Assert.Equal(ProtectedType.DES, StoredProtection(node));
        }

        [Fact]
        public void DecryptingRestoresThePlainTextForGood()
        {
            string body = "链接 " + Application.StartupPath + "\\x.htm";
            TreeNode node = EncryptedDocument(body, "secret77");
            DecyDoc de = new DecyDoc(node, Kernel.Documents[node.Name].DocumentText);
            // button2 decrypts for good. The body is restored in memory and the protection is
            // cleared both there and in the table.
            Click(de, "button2_Click", "secret77");
            Assert.Equal(DialogResult.OK, de.DialogResult);
            Assert.Equal(body, Kernel.Documents[node.Name].DocumentText);
            Assert.Equal(ProtectedType.None, Kernel.Documents[node.Name].ProtectedType);
            Assert.Equal(ProtectedType.None, StoredProtection(node));
        }

        [Fact]
        public void AttributeDialogShowsTheNodeAsStored()
        {
            TreeNode node = EncryptedDocument("正文", "secret77");
            // Qualified with its namespace to tell it from System.Attribute, which the using
            // System directive also brings in.
            SmileBook.Attribute att = new SmileBook.Attribute(node);
            object shown = Field<PropertyGrid>(att, "propertyGrid1").SelectedObject;
            // Looks a property up by the display name the grid shows, as a user reads it. If no
            // property has that name, it throws a message naming it.
            Func<string, string> value = display =>
            {
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(shown))
                    if (p.DisplayName == display) return (string)p.GetValue(shown);
                throw new Exception("属性窗口没有“" + display + "”");
            };
            Assert.Equal("加密测试", value("标题"));
            Assert.Equal("TextBox", value("类型"));
            Assert.Equal("DES", value("保护方式"));
            // The creation and modification times are only checked to be recent: from five minutes
            // before now to one minute after, which allows for a slow run.
            Assert.InRange(DateTime.Parse(value("创建时间")), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));
            Assert.InRange(DateTime.Parse(value("修改时间")), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));
            // The document was never viewed, so its view time shows empty.
            Assert.Equal("", value("浏览时间"));
        }

        [Fact]
        public void RunAtStartupBoxKeepsItsStateAcrossOpenings()
        {
            // The current user's Run key, whose values Windows starts at sign-in.
            const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            Func<object> registered = () =>
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(run))
                    return key == null ? null : key.GetValue("SmileBook");
            };
            // The value found before the test is put back in finally, so an existing setting
            // survives the run.
            object before = registered();
            try
            {
                foreach (bool state in new[] { false, true })
                {
                    // Setting Checked alone, with no OK click, must write or delete the Run value.
                    // A second Configure then shows the box reading its state back from the
                    // registry.
                    using (Configure first = new Configure())
                        Field<CheckBox>(first, "runWithComputerCheckBox").Checked = state;
                    Assert.Equal(state ? Application.ExecutablePath : null, registered());
                    using (Configure second = new Configure())
                        Assert.Equal(state, Field<CheckBox>(second, "runWithComputerCheckBox").Checked);
                }
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(run))
                {
                    // DeleteValue with false does not throw when the value is already absent.
                    if (before != null) key.SetValue("SmileBook", before);
                    else key.DeleteValue("SmileBook", false);
                }
            }
        }
    }
}
