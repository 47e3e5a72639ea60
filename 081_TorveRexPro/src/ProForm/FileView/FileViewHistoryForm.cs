/*
 * Shows the attachment history list in a panel that fills the form. OpenFileInView opens a given
 * path through a helper that is resolved by name from the software area setting.
 */
namespace TorveRex.Pro.ProForm.FileView
{
	using DSkin.Controls;
	using TorveRex.Pro.Component.FileView;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class FileViewHistoryForm : BaseForm
	{
		private IContainer components;

		private DSkinPanel panContent;

		public FileViewHistoryForm()
		{
			InitializeComponent();
		}

		public override void ShowLoad()
		{
			// Every call creates a new control, so repeated ShowLoad calls add another control to
			// the panel each time.
			FileViewHistoryControl fileViewHistoryControl = new FileViewHistoryControl();
			fileViewHistoryControl.frmHomeBase = base.frmHomeBase;
			fileViewHistoryControl.Dock = DockStyle.Fill;
			panContent.Controls.Add(fileViewHistoryControl);
			fileViewHistoryControl.Invalidate();
		}

		/// <summary>
		/// Opens a file in the viewer: 080's frmHomeTab calls it when another program asks to view a file
		/// while this tab is open. Not in the first commit; written from that caller, with the helper the
		/// history list (FileViewHistoryControl) opens its files with.
		/// </summary>
		public void OpenFileInView(string filePath)
		{
			// The helper's lookup name is "FileView.", followed by the current SoftWareArea value,
			// followed by "Helper". It is resolved on each call.
			TorveRex.Bizlogic.Helper.FileViewHelper fileViewHelper = TorveRex.Bizlogic.@global.TBContext.Instance.GetExtType<TorveRex.Bizlogic.Helper.FileViewHelper>("FileView." + TorveRex.Bizlogic.@global.BasicDB.Instance.SoftWareArea + "Helper", null);
			// The helper receives the home form before OpenFile runs.
			fileViewHelper.frmHomeBase = base.frmHomeBase;
			fileViewHelper.OpenFile(filePath);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FileViewHistoryForm));
			this.panContent = new DSkin.Controls.DSkinPanel();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.panTop.Size = new System.Drawing.Size(800, 48);
			this.mainPanel.BackColor = System.Drawing.Color.FromArgb(228, 237, 244);
			this.mainPanel.Controls.Add(this.panContent);
			this.mainPanel.Size = new System.Drawing.Size(800, 402);
			this.mainPanel.Text = "";
			this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
			this.panContent.BackColor = System.Drawing.Color.White;
			this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panContent.Location = new System.Drawing.Point(0, 0);
			this.panContent.Name = "panContent";
			this.panContent.RightBottom = (Image)resources.GetObject("panContent.RightBottom");
			this.panContent.Size = new System.Drawing.Size(800, 402);
			this.panContent.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(800, 450);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			base.Name = "FileViewHistoryForm";
			this.Text = "历史附件";
			this.mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
