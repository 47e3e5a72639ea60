/*
 * Creates a borderless, 30% opaque dark gray form that never shows in the taskbar. It covers the
 * screen rectangle passed to the constructor, as a mask over other windows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App_EncryptUtility
{
	/// <summary>
	/// 遮罩窗体 20210602
	/// </summary>
	public class FormMantel:Form
	{
		public FormMantel(int x,int y,int width,int height)
		{
			InitializeComponent();

			// Manual start position, set in InitializeComponent, is what makes this location
			// stick, so it must run first.
			this.Location=new Point(x,y);
			this.Size=new Size(width,height);
		}

		#region 代码生成

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing&&(components!=null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FormMantel
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(8F,15F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor=System.Drawing.Color.FromArgb(((int)(((byte)(51)))),((int)(((byte)(51)))),((int)(((byte)(51)))));
			this.ClientSize=new System.Drawing.Size(800,450);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
			this.Name="FormMantel";
			this.Opacity=0.3D;
			this.ShowInTaskbar=false;
			this.StartPosition=System.Windows.Forms.FormStartPosition.Manual;
			this.Text="FormMantel";
			this.ResumeLayout(false);
		}
		
		#endregion

		#endregion
	}
}
