/*
 * Shows one folder category as a row and keeps a folder on disk for it. The constructor puts the
 * row in a given cell of a table panel and finds the owning FileClassList two parents up. It then
 * creates a folder under that list's base path, named with the current timestamp. Clicks go to the
 * list's selection handler. Double-clicks open an inline rename box, and the list finishes the
 * rename. The delete mark asks for confirmation before the list removes the category.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App_EncryptUtility
{
	/// <summary>
	/// 文件夹分类 20210507
	/// </summary>
	public class FileClass:UserControl
	{
		System.ComponentModel.IContainer components;
		FileClassList fileClassList;
		internal Label labelNodeX_Space;
		internal Label labelNodeX_Class;
		internal Label labelNodeX_Num;
		internal TextBox textBoxNodeX_Class;
		internal Button buttonNodeX_Class;
		internal Label labelDelete;

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="tableLayoutPanel">分类面板</param>
		/// <param name="x">X索引</param>
		/// <param name="y">Y索引</param>
		public FileClass(TableLayoutPanel tableLayoutPanel,int x,int y)
		{
			InitializeComponent();

			tableLayoutPanel.Controls.Add(this,x,y);

			// Parent is only set by the Add call above, so this must come after it. It throws if
			// the table panel's parent is not a FileClassList.
			fileClassList=(FileClassList)this.Parent.Parent;

			//文件夹分类单击事件
			this.labelNodeX_Space.Click+=new EventHandler(fileClassList.SelectFileClass);
			this.labelNodeX_Class.Click+=new EventHandler(fileClassList.SelectFileClass);
			this.labelNodeX_Num.Click+=new EventHandler(fileClassList.SelectFileClass);
			this.Click+=new EventHandler(fileClassList.SelectFileClass);

			//文件夹分类双击事件
			this.labelNodeX_Space.DoubleClick+=new EventHandler(RenameStart);
			this.labelNodeX_Class.DoubleClick+=new EventHandler(RenameStart);
			this.labelNodeX_Num.DoubleClick+=new EventHandler(RenameStart);
			this.DoubleClick+=new EventHandler(RenameStart);

			//分类名称
			this.labelNodeX_Class.Text=DateTime.Now.ToString("yyyyMMddHHmmssff");
			// Right-aligns the count so its right edge sits at 203, e.g. a width of 27 puts it at
			// x 176.
			this.labelNodeX_Num.Location=new Point(203-labelNodeX_Num.Width,2); 

			//删除
			this.labelDelete.Click+=new EventHandler(DeleteClass);

			//创建文件物理分类
			if(!System.IO.Directory.Exists(fileClassList.pathbase+labelNodeX_Class.Text+"\\"))
			{
				System.IO.Directory.CreateDirectory(fileClassList.pathbase+labelNodeX_Class.Text+"\\");
			}
		}

		/// <summary>
		/// 开始重命名
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void RenameStart(object sender,EventArgs e)
		{
			try
			{
				// Enter/keys, the check button and leaving the box all hand the finish over to the
				// list.
				this.textBoxNodeX_Class.KeyDown+=new KeyEventHandler(fileClassList.RenameFinish);
				this.buttonNodeX_Class.Click+=new EventHandler(fileClassList.RenameFinish);
				this.textBoxNodeX_Class.Leave+=new EventHandler(fileClassList.RenameFinish);

				this.textBoxNodeX_Class.Visible=true;
				this.buttonNodeX_Class.Visible=true;

				this.textBoxNodeX_Class.Text=this.labelNodeX_Class.Text;

				this.textBoxNodeX_Class.Select();
				this.textBoxNodeX_Class.SelectAll();

				// In third-party mode only the keyboard or leaving the box can finish the rename,
				// and deleting is hidden.
				if(GlobalParams.IsThirdParty)
				{
					this.buttonNodeX_Class.Visible=false;
					this.labelDelete.Visible=false;
				}
			}
			catch(Exception ex)
			{
				LogHelper.LogException(ex);
			}
		}

		/// <summary>
		/// 删除分类
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DeleteClass(object sender,EventArgs e)
		{

			// Answering No leaves everything unchanged; Yes zeroes the count, removes the class
			// through the list and empties the main form's file panel.
			if(MessageBox.Show("确定删除分类吗？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				//文件数量
				this.fileClassList.AlterClassFileCount(0);
				this.fileClassList.DeleteFileClass();
				this.fileClassList.formMain.flowLayoutPanel1.Controls.Clear();
			}
		}

		#region 代码生成

		protected override void Dispose(bool disposing)
		{
			if(disposing&&(components!=null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelNodeX_Space=new System.Windows.Forms.Label();
			this.labelNodeX_Class=new System.Windows.Forms.Label();
			this.labelNodeX_Num=new System.Windows.Forms.Label();
			this.textBoxNodeX_Class=new System.Windows.Forms.TextBox();
			this.buttonNodeX_Class=new System.Windows.Forms.Button();
			this.labelDelete=new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelNodeX_Space
			// 
			this.labelNodeX_Space.AutoSize=true;
			this.labelNodeX_Space.Font=new System.Drawing.Font("微软雅黑",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelNodeX_Space.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(49)))),((int)(((byte)(79)))),((int)(((byte)(99)))));
			this.labelNodeX_Space.Location=new System.Drawing.Point(3,2);
			this.labelNodeX_Space.Name="labelNodeX_Space";
			this.labelNodeX_Space.Size=new System.Drawing.Size(28,20);
			this.labelNodeX_Space.TabIndex=0;
			this.labelNodeX_Space.Text="🗁";
			this.labelNodeX_Space.TextAlign=System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelNodeX_Class
			// 
			this.labelNodeX_Class.AutoEllipsis=true;
			this.labelNodeX_Class.Cursor=System.Windows.Forms.Cursors.Hand;
			this.labelNodeX_Class.Font=new System.Drawing.Font("微软雅黑",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelNodeX_Class.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(49)))),((int)(((byte)(79)))),((int)(((byte)(99)))));
			this.labelNodeX_Class.Location=new System.Drawing.Point(26,2);
			this.labelNodeX_Class.Name="labelNodeX_Class";
			this.labelNodeX_Class.Size=new System.Drawing.Size(156,20);
			this.labelNodeX_Class.TabIndex=1;
			this.labelNodeX_Class.Text="yyyyMMddHHmmssff";
			// 
			// labelNodeX_Num
			// 
			this.labelNodeX_Num.AutoSize=true;
			this.labelNodeX_Num.Font=new System.Drawing.Font("微软雅黑",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelNodeX_Num.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(170)))),((int)(((byte)(170)))),((int)(((byte)(170)))));
			this.labelNodeX_Num.Location=new System.Drawing.Point(179,2);
			this.labelNodeX_Num.Name="labelNodeX_Num";
			this.labelNodeX_Num.Size=new System.Drawing.Size(27,20);
			this.labelNodeX_Num.TabIndex=2;
			this.labelNodeX_Num.Text="(0)";
			// 
			// textBoxNodeX_Class
			// 
			this.textBoxNodeX_Class.Font=new System.Drawing.Font("微软雅黑",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.textBoxNodeX_Class.Location=new System.Drawing.Point(27,0);
			this.textBoxNodeX_Class.Name="textBoxNodeX_Class";
			this.textBoxNodeX_Class.Size=new System.Drawing.Size(147,25);
			this.textBoxNodeX_Class.TabIndex=3;
			this.textBoxNodeX_Class.Text="yyyyMMddHHmmssff";
			this.textBoxNodeX_Class.Visible=false;
			// 
			// buttonNodeX_Class
			// 
			this.buttonNodeX_Class.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(234)))),((int)(((byte)(241)))),((int)(((byte)(249)))));
			this.buttonNodeX_Class.Cursor=System.Windows.Forms.Cursors.Hand;
			this.buttonNodeX_Class.FlatAppearance.BorderSize=0;
			this.buttonNodeX_Class.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.buttonNodeX_Class.Font=new System.Drawing.Font("微软雅黑",10F);
			this.buttonNodeX_Class.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(49)))),((int)(((byte)(79)))),((int)(((byte)(99)))));
			this.buttonNodeX_Class.Location=new System.Drawing.Point(174,0);
			this.buttonNodeX_Class.Name="buttonNodeX_Class";
			this.buttonNodeX_Class.Size=new System.Drawing.Size(26,26);
			this.buttonNodeX_Class.TabIndex=4;
			this.buttonNodeX_Class.Text="✔️";
			this.buttonNodeX_Class.UseVisualStyleBackColor=false;
			this.buttonNodeX_Class.Visible=false;
			// 
			// labelDelete
			// 
			this.labelDelete.Cursor=System.Windows.Forms.Cursors.Hand;
			this.labelDelete.Font=new System.Drawing.Font("微软雅黑",10F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((byte)(134)));
			this.labelDelete.ForeColor=System.Drawing.Color.FromArgb(((int)(((byte)(170)))),((int)(((byte)(170)))),((int)(((byte)(170)))));
			this.labelDelete.Location=new System.Drawing.Point(179,3);
			this.labelDelete.Name="labelDelete";
			this.labelDelete.Size=new System.Drawing.Size(20,20);
			this.labelDelete.TabIndex=5;
			this.labelDelete.Text="❌";
			this.labelDelete.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FileClass
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor=System.Drawing.Color.Transparent;
			this.Controls.Add(this.buttonNodeX_Class);
			this.Controls.Add(this.textBoxNodeX_Class);
			this.Controls.Add(this.labelDelete);
			this.Controls.Add(this.labelNodeX_Num);
			this.Controls.Add(this.labelNodeX_Class);
			this.Controls.Add(this.labelNodeX_Space);
			this.Name="FileClass";
			this.Size=new System.Drawing.Size(224,26);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
