using System.ComponentModel;
using System.Windows.Forms;
using TalreNex;
using TalreNex.Controls;

namespace TorveRex.Detection.Component {
	partial class CheckOrFixUserControlsNew {

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private Label skinLabel1;
		private PictureBox pictureBox;
		private Label skinLabel2;
		private Label label2;
		private BlueButton skBtnRepair;
		private Panel backPanel;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.skinLabel1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.skBtnRepair = new BlueButton();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.skinLabel2 = new System.Windows.Forms.Label();
			this.backPanel = new System.Windows.Forms.Panel();
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox ) ).BeginInit();
			this.backPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// skinLabel1
			// 
			this.skinLabel1.AutoSize = true;
			this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
			this.skinLabel1.Font = new System.Drawing.Font( "微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			this.skinLabel1.ForeColor = System.Drawing.Color.Black;
			this.skinLabel1.Location = new System.Drawing.Point( 5, 12 );
			this.skinLabel1.Name = "skinLabel1";
			this.skinLabel1.Size = new System.Drawing.Size( 80, 20 );
			this.skinLabel1.TabIndex = 0;
			this.skinLabel1.Text = "skinLabel1";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font( "微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			this.label2.Location = new System.Drawing.Point( 382, 13 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 17, 20 );
			this.label2.TabIndex = 3;
			this.label2.Text = "空";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// skBtnRepair
			// 
			this.skBtnRepair.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.skBtnRepair.BaseColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 46 ) ) ) ), ( (int)( ( (byte)( 108 ) ) ) ), ( (int)( ( (byte)( 249 ) ) ) ) );
			this.skBtnRepair.ButtonBorderWidth = 1;
			this.skBtnRepair.Cursor = System.Windows.Forms.Cursors.Hand;
			this.skBtnRepair.DialogResult = System.Windows.Forms.DialogResult.None;
			this.skBtnRepair.Font = new System.Drawing.Font( "微软雅黑", 9F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold ) ) ) );
			this.skBtnRepair.ForeColor = System.Drawing.Color.White;
			this.skBtnRepair.HoverColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 72 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
			this.skBtnRepair.HoverImage = null;
			this.skBtnRepair.Location = new System.Drawing.Point( 1497, 8 );
			this.skBtnRepair.Margin = new System.Windows.Forms.Padding( 0 );
			this.skBtnRepair.Name = "skBtnRepair";
			this.skBtnRepair.NormalImage = null;
			this.skBtnRepair.PressColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 72 ) ) ) ), ( (int)( ( (byte)( 128 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
			this.skBtnRepair.PressedImage = null;
			this.skBtnRepair.Radius = 4;
			this.skBtnRepair.ShowButtonBorder = true;
			this.skBtnRepair.Size = new System.Drawing.Size( 55, 29 );
			this.skBtnRepair.TabIndex = 10;
			this.skBtnRepair.Text = "修复";
			this.skBtnRepair.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.skBtnRepair.TextInnerPadding = new System.Windows.Forms.Padding( 13, 6, 13, 5 );
			this.skBtnRepair.TextPadding = 0;
			this.skBtnRepair.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.skBtnRepair.Visible = false;
			// 
			// pictureBox
			// 
			this.pictureBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.pictureBox.ErrorImage = null;
			this.pictureBox.Location = new System.Drawing.Point( 1516, 14 );
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size( 18, 18 );
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox.TabIndex = 1;
			this.pictureBox.TabStop = false;
			// 
			// skinLabel2
			// 
			this.skinLabel2.Font = new System.Drawing.Font( "微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			this.skinLabel2.ForeColor = System.Drawing.Color.Green;
			this.skinLabel2.Location = new System.Drawing.Point( 360, 12 );
			this.skinLabel2.Name = "skinLabel2";
			this.skinLabel2.Size = new System.Drawing.Size( 6, 25 );
			this.skinLabel2.TabIndex = 2;
			this.skinLabel2.Text = "空";
			this.skinLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// backPanel
			// 
			this.backPanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.backPanel.BackColor = System.Drawing.Color.Transparent;
			this.backPanel.Controls.Add( this.skBtnRepair );
			this.backPanel.Controls.Add( this.pictureBox );
			this.backPanel.Controls.Add( this.skinLabel1 );
			this.backPanel.Controls.Add( this.label2 );
			this.backPanel.Controls.Add( this.skinLabel2 );
			this.backPanel.Location = new System.Drawing.Point( 21, 0 );
			this.backPanel.Name = "backPanel";
			this.backPanel.Size = new System.Drawing.Size( 1566, 46 );
			this.backPanel.TabIndex = 11;
			// 
			// CheckOrFixUserControls
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add( this.backPanel );
			this.Margin = new System.Windows.Forms.Padding( 0 );
			this.Name = "CheckOrFixUserControlsNew";
			this.Size = new System.Drawing.Size( 1600, 46 );
			this.Load += new System.EventHandler( this.CheckOrFixUserControls_Load );
			( (System.ComponentModel.ISupportInitialize)( this.pictureBox ) ).EndInit();
			this.backPanel.ResumeLayout( false );
			this.backPanel.PerformLayout();
			this.ResumeLayout( false );

		}
	}

	#endregion
}
