/*
 * Shows a column of category rows, each backed by a folder under one of three roots next to the
 * assembly, and keeps one row selected whose folder's f.json fills the main form's file list. The
 * constructor picks the root and title from the step number. AddFileClass inserts a row under the
 * root row and selects it. SelectFileClass highlights a row, binds the context menu to it and
 * calls LoadJson, after SelectedCancel has undone the previous row's bindings and cleared the
 * shared selection fields. Renames go through RenameFinish, which filters keys while the name box
 * is open and then moves the folder in AlterClassDirName.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using static GlobalParams;

namespace App_EncryptUtility
{
    public class FileClassList : System.Windows.Forms.UserControl
    {
        #region 声明成员

        /// <summary>
        /// Non-balloon tooltip reused for every rename warning; each Show call places it relative
        /// to the selected row and hides it after 1000 ms.
        /// </summary>
        private System.Windows.Forms.ToolTip tip;

        //主窗口
        internal FormMain formMain;
        /// <summary>步数 1=未加密，2=已加密，3=已导出</summary>
        private int _step = 1;

        //文件路径根目录
        internal string pathbase;

        //选中的分类
        public FileClass itemSelected;
        //选中的文件目录
        public string itemSelectedDir = "";
        //选中的文件集
        public List<EncFileInfo> itemSelectedFileList = new List<EncFileInfo>();
        //选中的目的路径
        public string fileDestPath = "";

        #endregion

        #region 构造函数与重写方法

        /// <summary>
        /// The control adds itself to the given collection first, because formMain is read from
        /// Parent.Parent, which is null until the control is attached. Step 2 or 3 hides the create
        /// button and uses the encrypted or exported root; any other value is treated as step 1.
        /// </summary>
        public FileClassList(System.Windows.Forms.Control.ControlCollection controlCollection, int step)
        {
            InitializeComponent();

            controlCollection.Add(this);

            this.Dock = System.Windows.Forms.DockStyle.Fill;

            //属性赋值
            formMain = this.Parent.Parent as FormMain;
            tip = new System.Windows.Forms.ToolTip();
            tip.IsBalloon = false;

            //控件添加事件
            buttonCreateClass.Click += new EventHandler(buttonCreateClass_Click);
            // Clicks on the main form's title, panels and file list, and on this control's header,
            // root row and background, all end an open rename, so clicking elsewhere commits the
            // new name.
            formMain.labelTitle.Click += new EventHandler(RenameFinish);
            formMain.panelModule.Click += new EventHandler(RenameFinish);
            formMain.panelHandling.Click += new EventHandler(RenameFinish);
            formMain.flowLayoutPanel1.Click += new EventHandler(RenameFinish);
            labelFileTitle.Click += new EventHandler(RenameFinish);
            panelRoot0.Click += new EventHandler(RenameFinish);
            Click += new EventHandler(RenameFinish);

            if (step == 2)
            {
                this.labelFileTitle.Text = "加密记录";
                buttonCreateClass.Visible = false;
                pathbase = new DirectoryInfo(GlobalParams.assemblyDir + @"已加密\").FullName;
                _step = 2;
            }
            else if (step == 3)
            {
                this.labelFileTitle.Text = "导出记录";
                buttonCreateClass.Visible = false;
                pathbase = new DirectoryInfo(GlobalParams.assemblyDir + @"已导出\").FullName;
                _step = 3;
            }
            else
            {
                pathbase = new DirectoryInfo(GlobalParams.assemblyDir + @"未加密\").FullName;
                this.toolTipCreateClass.SetToolTip(this.buttonCreateClass, "新建分类");
                _step = 1;
            }

            // The root is created on first use, so every category folder built as pathbase + name
            // has an existing parent.
            if (!Directory.Exists(pathbase))
            {
                Directory.CreateDirectory(pathbase);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>新增分类</summary>
        public void AddFileClass()
        {
            // Row 0 holds the root row, so the new category goes into row 1 and the existing rows
            // shift down by one. Example: root plus two categories gives RowCount 3, so count is 4
            // and the height becomes 30*4+9 = 129.
            int count = this.tableLayoutPanel1.RowCount + 1;

            this.tableLayoutPanel1.SuspendLayout();

            this.tableLayoutPanel1.RowCount = count;

            this.tableLayoutPanel1.RowStyles.Insert(1, new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));

            this.tableLayoutPanel1.Size = new System.Drawing.Size(209, (30 * count) + 9);

            // Walks from the bottom up so that no row is overwritten before it has been moved.
            // With count 4 it moves row 2 to 3 and then row 1 to 2, which leaves row 1 empty.
            for (int i = count - 2; i > 0; i--)
            {
                var item = this.tableLayoutPanel1.GetControlFromPosition(0, i);
                this.tableLayoutPanel1.Controls.Add(item, 0, i + 1);
            }

            // The new row receives the table and the cell coordinates 0,1, the slot the loop has
            // just emptied.
            var fileClass = new FileClass(this.tableLayoutPanel1, 0, 1);
            if (this._step == 3)
            {
                // Rows in the exported list get a different icon in their first label.
                fileClass.labelNodeX_Space.Text = "📚";
            }


            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();

            // The new row is selected at once, which loads its f.json if the folder already has
            // one.
            SelectFileClass(fileClass, null);
        }

        /// <summary>选择文件分类</summary>
        public void SelectFileClass(object sender, EventArgs e)
        {
            try
            {
                // Accepts either the FileClass itself or one of its child controls, since clicks
                // can come from the row's labels; a control whose parent is not a FileClass is
                // ignored.
                var temp = sender as FileClass;
                if (temp == null)
                {
                    temp = (sender as System.Windows.Forms.Control).Parent as FileClass;
                    if (temp == null)
                    {
                        return;
                    }
                }
                // Clicking the current row again does nothing, so its list is not reloaded.
                if (temp == this.itemSelected)
                {
                    return;
                }
                if (this.itemSelected != null)
                {
                    SelectedCancel();
                }

                this.itemSelected = temp;

                this.itemSelected.BackColor = System.Drawing.Color.FromArgb(234, 241, 249);
                this.itemSelected.labelDelete.Visible = true;
                this.itemSelected.labelNodeX_Num.Visible = false;
                // The folder is the root plus the displayed name; for example, the name A under
                // …\未加密\ gives …\未加密\A\.
                this.itemSelectedDir = pathbase + itemSelected.labelNodeX_Class.Text + @"\";

                this.itemSelected.labelNodeX_Space.ContextMenuStrip = this.contextMenuStrip1;
                this.itemSelected.labelNodeX_Class.ContextMenuStrip = this.contextMenuStrip1;
                this.itemSelected.labelNodeX_Num.ContextMenuStrip = this.contextMenuStrip1;

                // Menu handlers are bound to this row only. SelectedCancel detaches them with new
                // delegates, which works because delegates for the same method and target compare
                // equal.
                this.MenuItemOpen.Click += new EventHandler(OpenDir);
                this.MenuItemRename.Click += new EventHandler(this.itemSelected.RenameStart);
                this.MenuItemDelete.Click += new EventHandler(this.itemSelected.DeleteClass);

                // In third-party mode, the rename button and the delete label stay hidden on the
                // selected row.
                if (GlobalParams.IsThirdParty)
                {
                    temp.buttonNodeX_Class.Visible = false;
                    temp.labelDelete.Visible = false;
                }

                // LoadJson reads from itemSelectedDir, so it must run after the assignment above.
                LoadJson();

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
        /// <summary>取消文件分类选择</summary>
        public void SelectedCancel()
        {
            // Expects itemSelected to be set; both callers in this class check it first.
            this.itemSelected.BackColor = System.Drawing.Color.Transparent;
            this.itemSelected.labelDelete.Visible = false;
            this.itemSelected.labelNodeX_Num.Visible = true;

            this.MenuItemOpen.Click -= new EventHandler(OpenDir);
            this.MenuItemRename.Click -= new EventHandler(this.itemSelected.RenameStart);
            this.MenuItemDelete.Click -= new EventHandler(this.itemSelected.DeleteClass);

            this.itemSelected.labelNodeX_Space.ContextMenuStrip = null;
            this.itemSelected.labelNodeX_Class.ContextMenuStrip = null;
            this.itemSelected.labelNodeX_Num.ContextMenuStrip = null;

            // Any pending rename is committed while itemSelected, its file list and destination
            // path are still set, because RenameFinish rewrites its f.json from them.
            this.RenameFinish(null, null);

            this.itemSelectedFileList.Clear();
            this.fileDestPath = "";
            this.itemSelectedDir = "";
            this.itemSelected = null;

            // The main form is told that no file is open only while this list is visible.
            if (this.Visible)
            {
                formMain.FileOpened(false);
            }
        }
        /// <summary>加载目录Json</summary>
        public void LoadJson()
        {
            // Clears the previous category's records, panel entries and destination first, so a
            // missing f.json leaves an empty view.
            itemSelectedFileList.Clear();
            formMain.flowLayoutPanel1.Controls.Clear();
            fileDestPath = "";

            if (File.Exists(itemSelectedDir + @"f.json"))
            {
                var jsonAll = File.ReadAllText(itemSelectedDir + @"f.json");
                // f.json holds a JSON array, then "|", then the destination path. Splitting at the
                // last "|" turns "[…]|D:\out" into the array and "D:\out". A file without any "|"
                // makes Substring throw.
                itemSelectedFileList = JsonConvert.DeserializeObject<List<EncFileInfo>>(jsonAll.Substring(0, jsonAll.LastIndexOf(@"|")));
                foreach (var fileInfo in itemSelectedFileList)
                {
                    // Each record gets an EncryptFileInfo built into the main form's flow panel,
                    // together with the step.
                    var info = new EncryptFileInfo(formMain.flowLayoutPanel1.Controls, fileInfo, _step);
                }
                // Everything after the last "|" is the destination path, which AlterClassDirName
                // writes back unchanged.
                fileDestPath = jsonAll.Substring(jsonAll.LastIndexOf(@"|") + 1);
            }

            //当文件列表为空时，显示空白提示图层
            formMain.FileOpened(itemSelectedFileList.Count > 0);
        }

        /// <summary>文件分类名称修改完成</summary>
        public void RenameFinish(object sender, EventArgs e)
        {
            // Serves as the handler for clicks, key-down and focus loss, and is also called
            // directly with nulls. Only a KeyEventArgs carrying a key other than Return keeps the
            // edit open; any other argument ends it.
            try
            {
                formMain.panelUser.Visible = false;

                if (this.itemSelected != null)
                {
                    if (this.itemSelected.textBoxNodeX_Class.Visible)
                    {
                        // A null or non-key argument skips the key filter and goes straight to
                        // ending the edit.
                        var tempE = e as KeyEventArgs;
                        if (tempE != null)
                        {
                            //回车为Enter，编辑完成，结束编辑
                            if (tempE.KeyCode != Keys.Return)
                            {
                                #region 禁止输入的特殊字符
                                // The / ? and \ | keys are refused outright. With Shift held, ; 8
                                // ' , . would type : * " < >, so those are refused as well.
                                if (tempE.KeyCode == Keys.OemQuestion | tempE.KeyCode == Keys.OemPipe)
                                {
                                    // CancelKey is hooked to KeyUp, so it removes the character
                                    // after it has reached the box; it detaches itself after one
                                    // run.
                                    this.itemSelected.textBoxNodeX_Class.KeyUp += new KeyEventHandler(CancelKey);

                                    tip.Show(
                                            "文件名不能包含下列\n" +
                                            @"任何字符:/\:*?""<>|", this.itemSelected, 100, -70, 1000);
                                }
                                else if (tempE.Shift)
                                {
                                    if (tempE.KeyCode == Keys.OemSemicolon | tempE.KeyCode == Keys.D8
                                        | tempE.KeyCode == Keys.OemQuotes | tempE.KeyCode == Keys.Oemcomma | tempE.KeyCode == Keys.OemPeriod)
                                    {
                                        this.itemSelected.textBoxNodeX_Class.KeyUp += new KeyEventHandler(CancelKey);

                                        tip.Show(
                                            "文件名不能包含下列\n" +
                                            @"任何字符:/\:*?""<>|", this.itemSelected, 100, -70, 1000);
                                    }
                                }
                                else if (this.itemSelected.textBoxNodeX_Class.Text.Length >= 20)
                                {
                                    // Once the name has 20 or more characters, the next ordinary
                                    // key is also undone on KeyUp, which keeps the name from
                                    // growing past 20.
                                    this.itemSelected.textBoxNodeX_Class.KeyUp += new KeyEventHandler(CancelKey);

                                    tip.Show("分类名长度不超过20！", this.itemSelected, 100, -50, 1000);
                                }
                                #endregion

                                // Every key except Return leaves the editor open, whether or not
                                // the key was refused.
                                return;
                            }
                        }
                        // Hides the editor and detaches the three handlers bound to this method,
                        // so later clicks or keys do not end the same edit again.
                        this.itemSelected.textBoxNodeX_Class.Visible = false;
                        this.itemSelected.buttonNodeX_Class.Visible = false;
                        this.itemSelected.textBoxNodeX_Class.KeyDown -= new KeyEventHandler(this.RenameFinish);
                        this.itemSelected.buttonNodeX_Class.Click -= new EventHandler(this.RenameFinish);
                        this.itemSelected.textBoxNodeX_Class.Leave -= new EventHandler(this.RenameFinish);

                        // A blank or all-space name keeps the old name and folder.
                        if (this.itemSelected.textBoxNodeX_Class.Text.Trim() != "")
                        {
                            AlterClassDirName(this.itemSelected.textBoxNodeX_Class.Text.Trim());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
        /// <summary>用于取消在非法按键输入</summary>
        public void CancelKey(object sender, KeyEventArgs e)
        {
            // Deletes the character left of the caret; for example, "ab?" with the caret at 3
            // becomes "ab" with the caret at 2. A caret at 0 leaves the text as it is.
            this.itemSelected.textBoxNodeX_Class.KeyUp -= new KeyEventHandler(CancelKey);

            int current = this.itemSelected.textBoxNodeX_Class.SelectionStart - 1;
            var text = this.itemSelected.textBoxNodeX_Class.Text;
            if (current < 0)
            {
                return;
            }

            this.itemSelected.textBoxNodeX_Class.Text = text.Remove(current, 1);
            this.itemSelected.textBoxNodeX_Class.SelectionStart = current;
        }

        /// <summary>更改文件分类文件夹名称</summary>
        public void AlterClassDirName(string fileClassName)
        {
            #region 参数校验
            if (this.itemSelected == null)
            {
                return;
            }

            if (this.itemSelected.labelNodeX_Class.Text == fileClassName)
            {
                return;
            }

            // A name that resolves back to the root itself, such as ".", is ignored.
            if (pathbase == new DirectoryInfo(pathbase + fileClassName + @"\").FullName)
            {
                return;
            }
            #endregion

            string this_Text = this.itemSelected.labelNodeX_Class.Text;
            string target_Name = fileClassName;

            // An existing folder with the target name is never overwritten; the user gets a
            // tooltip instead.
            if (Directory.Exists(pathbase + target_Name + @"\"))
            {
                tip.Show("目录名已存在！", this.itemSelected, 100, -50, 1000);
                return;
            }

            #region 更改目录名
            // The old folder and its contents are moved when it exists; otherwise an empty folder
            // is created under the new name.
            if (Directory.Exists(pathbase + this_Text + @"\"))
            {
                Directory.Move(pathbase + this_Text + @"\", pathbase + target_Name + @"\");
            }
            else
            {
                Directory.CreateDirectory(pathbase + target_Name + @"\"); //如果不存在,则创建文件夹
            }

            //更改文件分类名称
            this.itemSelected.labelNodeX_Class.Text = target_Name;
            //修改选中文件分类文件夹
            this.itemSelectedDir = pathbase + target_Name + @"\";

            //更改文件记录中路径目录
            if (this._step == 1)
            {
                // Stored paths are rebuilt under the new folder. Step 1 rewrites the copy path,
                // for example …\未加密\B\x.doc; step 2 rewrites the encoded path, for example
                // …\已加密\B\x.doc.enc. Step 3 leaves f.json untouched.
                foreach (var fileInfo in this.itemSelectedFileList)
                {
                    fileInfo.fileCopyPath = this.itemSelectedDir + fileInfo.fileName;
                }
                // Written in the same "json|destination" layout that LoadJson splits.
                File.WriteAllText(this.itemSelectedDir + @"f.json", JsonConvert.SerializeObject(this.itemSelectedFileList) + "|" + fileDestPath);
            }
            else if (this._step == 2)
            {
                foreach (var fileInfo in this.itemSelectedFileList)
                {
                    fileInfo.fileEcodedPath = this.itemSelectedDir + fileInfo.fileName + ".enc";
                }
                File.WriteAllText(this.itemSelectedDir + @"f.json", JsonConvert.SerializeObject(this.itemSelectedFileList) + "|" + fileDestPath);
            }
            #endregion
        }
        /// <summary>修改分类文件数量</summary>
        public void AlterClassFileCount(int fileCount)
        {
            // Negative counts are ignored, and an unchanged count returns before any label is
            // parsed.
            if (fileCount < 0)
            {
                return;
            }

            if (this.itemSelected == null)
            {
                return;
            }
            if (this.itemSelected.labelNodeX_Num.Text == "(" + fileCount.ToString() + ")")
            {
                return;
            }

            // Both labels hold "(n)"; the brackets are stripped to get n.
            int thisFileCount = Convert.ToInt32(itemSelected.labelNodeX_Num.Text.Replace("(", "").Replace(")", ""));
            int totalFileCount = Convert.ToInt32(this.labelRoot0_Num.Text.Replace("(", "").Replace(")", ""));

            if (fileCount == 0)
            {
                this.itemSelected.labelNodeX_Num.Text = "(0)";
                this.itemSelected.labelNodeX_Num.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            }
            else
            {
                this.itemSelected.labelNodeX_Num.Text = "(" + fileCount.ToString() + ")";
                this.itemSelected.labelNodeX_Num.ForeColor = System.Drawing.Color.FromArgb(249, 106, 88);
            }
            // Keeps the count right-aligned at x = 203, whatever its width.
            this.itemSelected.labelNodeX_Num.Location = new System.Drawing.Point(203 - this.itemSelected.labelNodeX_Num.Width, 2);

            // The total moves by the difference; for example, a total of 10 with this row going
            // from 3 to 5 becomes 12.
            totalFileCount = totalFileCount + (fileCount - thisFileCount);
            if (totalFileCount == 0)
            {
                this.labelRoot0_Num.Text = "(0)";
                this.labelRoot0_Num.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            }
            else
            {
                this.labelRoot0_Num.Text = "(" + totalFileCount.ToString() + ")";
                this.labelRoot0_Num.ForeColor = System.Drawing.Color.FromArgb(249, 106, 88);
            }
        }
        /// <summary>删除文件分类</summary>
        public void DeleteFileClass()
        {
            if (this.itemSelected == null)
            {
                return;
            }
            // Deletes the category folder and everything in it, f.json included, before the row is
            // removed. A rename still open on it is dropped, so SelectedCancel below does not make
            // the folder again under the new name.
            this.itemSelected.textBoxNodeX_Class.Visible = false;
            // The recursive delete removes every file in the category folder.
            Directory.Delete(itemSelectedDir, true);

            int RowNum = this.tableLayoutPanel1.GetRow(this.itemSelected);
            int count = this.tableLayoutPanel1.RowCount;

            this.tableLayoutPanel1.SuspendLayout();

            this.tableLayoutPanel1.Controls.Remove(this.itemSelected);

            // Rows below the removed one move up by one; with 4 rows and row 1 removed, row 2
            // moves to 1 and row 3 moves to 2.
            for (int i = RowNum; i < count - 1; i++)
            {
                var control = this.tableLayoutPanel1.GetControlFromPosition(0, i + 1);
                this.tableLayoutPanel1.Controls.Add(control, 0, i);
            }

            this.tableLayoutPanel1.RowStyles.Remove(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));

            this.tableLayoutPanel1.RowCount = count - 1;

            // 30*count-21 equals 30*(count-1)+9, the same height formula AddFileClass uses for the
            // new row count.
            this.tableLayoutPanel1.Size = new System.Drawing.Size(209, (30 * count) - 21);

            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();

            // Clears the selection and the main form's list; the rename box is already hidden, so
            // RenameFinish renames nothing.
            SelectedCancel();
        }
        /// <summary>打开文件目录</summary>
        public void OpenDir(object sender, EventArgs e)
        {
            // For exported categories, the first .zip found is handed to the shell in place of the
            // folder; with no zip, the folder opens as for the other steps.
            if (this._step == 3)
            {
                string[] zipfiles = Directory.GetFiles(itemSelectedDir, "*.zip");
                if (zipfiles.Length > 0)
                {
                    Process.Start(zipfiles[0]);
                    return;
                }
            }
            Process.Start(itemSelectedDir);
        }

        /// <summary>
        /// Creates a row, which becomes selected, and opens its name editor at once so the user can
        /// name the new category.
        /// </summary>
        private void buttonCreateClass_Click(object sender, EventArgs e)
        {
            try
            {
                AddFileClass();
                this.itemSelected.RenameStart(null, null);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>当鼠标离开控件时，修改文件分类名称(因为离开时控件被隐藏)</summary>
        private void FileClassList_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // A rename is committed once the pointer leaves the table's width, minus a 5-pixel
                // margin on the right, or the control's height.
                System.Drawing.Point tPoint = this.PointToClient(System.Windows.Forms.Control.MousePosition);
                if (tPoint.X > this.tableLayoutPanel1.Width - 5 || tPoint.X < 0
                    || tPoint.Y > this.Height || tPoint.Y < 0)
                {
                    RenameFinish(null, null);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        internal System.Windows.Forms.Panel panelRoot0;
        /// <summary>
        /// Holds the total across all categories as "(n)"; AlterClassFileCount parses and rewrites
        /// it.
        /// </summary>
        private System.Windows.Forms.Label labelRoot0_Num;
        private System.Windows.Forms.Label labelRoot0_Title;
        internal System.Windows.Forms.Label labelFileTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ToolTip toolTipCreateClass;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRename;
        public System.Windows.Forms.Button buttonCreateClass;
        public System.Windows.Forms.ToolStripMenuItem MenuItemDelete;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Builds the fixed layout: title label, create button, two divider panels, and a
        /// one-column table whose only row holds the root panel with the total. The context-menu
        /// items get no handlers here; SelectFileClass attaches them for each selected row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelRoot0 = new System.Windows.Forms.Panel();
            this.labelRoot0_Num = new System.Windows.Forms.Label();
            this.labelRoot0_Title = new System.Windows.Forms.Label();
            this.labelFileTitle = new System.Windows.Forms.Label();
            this.buttonCreateClass = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.toolTipCreateClass = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelRoot0.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelRoot0, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 42);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(205, 39);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // panelRoot0
            // 
            this.panelRoot0.BackColor = System.Drawing.Color.Transparent;
            this.panelRoot0.Controls.Add(this.labelRoot0_Num);
            this.panelRoot0.Controls.Add(this.labelRoot0_Title);
            this.panelRoot0.Location = new System.Drawing.Point(3, 3);
            this.panelRoot0.Name = "panelRoot0";
            this.panelRoot0.Size = new System.Drawing.Size(199, 32);
            this.panelRoot0.TabIndex = 0;
            // 
            // labelRoot0_Num
            // 
            this.labelRoot0_Num.AutoSize = true;
            this.labelRoot0_Num.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelRoot0_Num.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.labelRoot0_Num.Location = new System.Drawing.Point(65, 9);
            this.labelRoot0_Num.Name = "labelRoot0_Num";
            this.labelRoot0_Num.Size = new System.Drawing.Size(27, 20);
            this.labelRoot0_Num.TabIndex = 1;
            this.labelRoot0_Num.Text = "(0)";
            this.labelRoot0_Num.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRoot0_Title
            // 
            this.labelRoot0_Title.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelRoot0_Title.AutoSize = true;
            this.labelRoot0_Title.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelRoot0_Title.ForeColor = System.Drawing.Color.FromArgb(49, 79, 99);
            this.labelRoot0_Title.Location = new System.Drawing.Point(1, 9);
            this.labelRoot0_Title.Name = "labelRoot0_Title";
            this.labelRoot0_Title.Size = new System.Drawing.Size(65, 20);
            this.labelRoot0_Title.TabIndex = 0;
            this.labelRoot0_Title.Text = "所有文件";
            this.labelRoot0_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFileTitle
            // 
            this.labelFileTitle.BackColor = System.Drawing.Color.White;
            this.labelFileTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelFileTitle.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelFileTitle.ForeColor = System.Drawing.Color.FromArgb(128, 147, 166);
            this.labelFileTitle.Location = new System.Drawing.Point(1, 1);
            this.labelFileTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.labelFileTitle.Name = "labelFileTitle";
            this.labelFileTitle.Size = new System.Drawing.Size(209, 40);
            this.labelFileTitle.TabIndex = 4;
            this.labelFileTitle.Text = "文件分类";
            this.labelFileTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCreateClass
            // 
            this.buttonCreateClass.BackColor = System.Drawing.Color.FromArgb(233, 239, 245);
            this.buttonCreateClass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCreateClass.FlatAppearance.BorderSize = 0;
            this.buttonCreateClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCreateClass.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCreateClass.ForeColor = System.Drawing.Color.FromArgb(49, 79, 99);
            this.buttonCreateClass.Location = new System.Drawing.Point(178, 9);
            this.buttonCreateClass.Name = "buttonCreateClass";
            this.buttonCreateClass.Size = new System.Drawing.Size(22, 22);
            this.buttonCreateClass.TabIndex = 5;
            this.buttonCreateClass.Text = "➕";
            this.buttonCreateClass.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(227, 235, 240);
            this.panel2.Location = new System.Drawing.Point(209, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 580);
            this.panel2.TabIndex = 7;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(227, 235, 240);
            this.panel5.Location = new System.Drawing.Point(1, 41);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(208, 1);
            this.panel5.TabIndex = 10;
            // 
            // toolTipCreateClass
            // 
            this.toolTipCreateClass.AutoPopDelay = 10000;
            this.toolTipCreateClass.BackColor = System.Drawing.Color.White;
            this.toolTipCreateClass.ForeColor = System.Drawing.Color.FromArgb(49, 79, 99);
            this.toolTipCreateClass.InitialDelay = 500;
            this.toolTipCreateClass.ReshowDelay = 500;
            this.toolTipCreateClass.ShowAlways = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemOpen,
            this.toolStripSeparator1,
            this.MenuItemRename,
            this.toolStripSeparator2,
            this.MenuItemDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 128);
            // 
            // MenuItemOpen
            // 
            this.MenuItemOpen.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MenuItemOpen.ForeColor = System.Drawing.Color.FromArgb(49, 79, 99);
            this.MenuItemOpen.Margin = new System.Windows.Forms.Padding(3);
            this.MenuItemOpen.Name = "MenuItemOpen";
            this.MenuItemOpen.Size = new System.Drawing.Size(133, 24);
            this.MenuItemOpen.Text = "打开分类";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(130, 6);
            // 
            // MenuItemRename
            // 
            this.MenuItemRename.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MenuItemRename.ForeColor = System.Drawing.Color.FromArgb(49, 79, 99);
            this.MenuItemRename.Margin = new System.Windows.Forms.Padding(3);
            this.MenuItemRename.Name = "MenuItemRename";
            this.MenuItemRename.Size = new System.Drawing.Size(133, 24);
            this.MenuItemRename.Text = "重命名";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // MenuItemDelete
            // 
            this.MenuItemDelete.Font = new System.Drawing.Font("Microsoft YaHei UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MenuItemDelete.ForeColor = System.Drawing.Color.FromArgb(49, 79, 99);
            this.MenuItemDelete.Margin = new System.Windows.Forms.Padding(3);
            this.MenuItemDelete.Name = "MenuItemDelete";
            this.MenuItemDelete.Size = new System.Drawing.Size(180, 24);
            this.MenuItemDelete.Text = "删除分类";
            // 
            // FileClassList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonCreateClass);
            this.Controls.Add(this.labelFileTitle);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FileClassList";
            this.Size = new System.Drawing.Size(227, 585);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelRoot0.ResumeLayout(false);
            this.panelRoot0.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
