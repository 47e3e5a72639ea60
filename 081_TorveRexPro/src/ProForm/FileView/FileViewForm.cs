/*
 * Hosts a FileViewControl filling the content panel. ShowLoad creates it from the context and
 * passes in the module item's Introduce as its file path. ControlDispose disposes it.
 */
namespace TorveRex.Pro.ProForm.FileView
{
	using DSkin.Controls;
	using TorveRex.Pro.Component.FileView;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class FileViewForm : BaseForm
	{
		private FileViewControl fileViewControl;

		private IContainer components;

		private DSkinPanel panContent;

		public FileViewForm()
		{
			InitializeComponent();
		}

		public override void ShowLoad()
		{
			if (fileViewControl == null)
			{
				// The control is created and configured only on the first ShowLoad. Later calls
				// re-add the same instance without refreshing FilePath.
				fileViewControl = base.TBContext.GetExtType<FileViewControl>(null);
				fileViewControl.frmHomeBase = base.frmHomeBase;
				fileViewControl.context = base.TBContext;
				fileViewControl.FilePath = base.moduleItem.Introduce;
				fileViewControl.Dock = DockStyle.Fill;
			}
			panContent.Controls.Add(fileViewControl);
		}

		/// <summary>
		/// Does nothing if ShowLoad never ran.
		/// </summary>
		public override void ControlDispose()
		{
			if (fileViewControl != null)
			{
				fileViewControl.Dispose();
			}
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FileViewForm));
			this.panContent = new DSkin.Controls.DSkinPanel();
			this.mainPanel.SuspendLayout();
			base.SuspendLayout();
			this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.panTop.Size = new System.Drawing.Size(800, 48);
			this.mainPanel.BackColor = System.Drawing.Color.FromArgb(228, 237, 244);
			this.mainPanel.Controls.Add(this.panContent);
			this.mainPanel.Size = new System.Drawing.Size(800, 402);
			this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
			this.panContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panContent.BackColor = System.Drawing.Color.White;
			this.panContent.Location = new System.Drawing.Point(14, 16);
			this.panContent.Name = "panContent";
			this.panContent.RightBottom = (Image)resources.GetObject("panContent.RightBottom");
			this.panContent.Size = new System.Drawing.Size(772, 368);
			this.panContent.TabIndex = 0;
			this.panContent.Text = "panContent";
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(800, 450);
			this.CloseBox.Size = new System.Drawing.Size(45, 45);
			base.Name = "历史附件";
			this.Text = "历史附件";
			this.mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
