namespace TorveRex.UI.SmartSign
{
    partial class SmartSignCompleteLoading
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartSignCompleteLoading));
            this.pnlMiddle = new DSkin.Controls.DSkinPanel();
            this.btnDone = new TalreNex.Controls.BlueButton();
            this.YQZing = new DSkin.Controls.DSkinLabel();
            this.YQZComplete1 = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.lbl1 = new DSkin.Controls.DSkinLabel();
            this.lblTime = new DSkin.Controls.DSkinLabel();
            this.lbl2 = new DSkin.Controls.DSkinLabel();
            this.YQZComplete2 = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.lbl3 = new DSkin.Controls.DSkinLabel();
            this.lblDWCount = new DSkin.Controls.DSkinLabel();
            this.lbl4 = new DSkin.Controls.DSkinLabel();
            this.lblFRCount = new DSkin.Controls.DSkinLabel();
            this.lbl5 = new DSkin.Controls.DSkinLabel();
            this.lblWriteCount = new DSkin.Controls.DSkinLabel();
            this.lbl6 = new DSkin.Controls.DSkinLabel();
            this.picYQZ = new DSkin.Controls.DSkinPictureBox();
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.pnlProgress2 = new DSkin.Controls.DSkinLabel();
            this.pnlProgress0 = new DSkin.Controls.DSkinLabel();
            this.picProgress2 = new DSkin.Controls.DSkinPictureBox();
            this.picProgress0 = new DSkin.Controls.DSkinPictureBox();
            this.progressBar1 = new DSkin.Controls.DSkinProgressBar();
            this.mainPanel.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.YQZComplete1.SuspendLayout();
            this.YQZComplete2.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(720, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlMiddle);
            this.mainPanel.Controls.Add(this.pnlTop);
            this.mainPanel.Size = new System.Drawing.Size(720, 447);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9914))));
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle.Controls.Add(this.btnDone);
            this.pnlMiddle.Controls.Add(this.YQZing);
            this.pnlMiddle.Controls.Add(this.YQZComplete1);
            this.pnlMiddle.Controls.Add(this.YQZComplete2);
            this.pnlMiddle.Controls.Add(this.picYQZ);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 82);
            this.pnlMiddle.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(86972);
            this.pnlMiddle.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(86994))));
            this.pnlMiddle.Size = new System.Drawing.Size(720, 365);
            this.pnlMiddle.TabIndex = 3;
            this.pnlMiddle.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5258);
            // 
            // btnDone
            // 
            this.btnDone.AutoSize = false;
            this.btnDone.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDone.ButtonBorderWidth = 1;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDone.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDone.DuiBackgroundRender.Radius = 4;
            this.btnDone.DuiBackgroundRender.RenderBorders = true;
            this.btnDone.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDone.HoverImage = null;
            this.btnDone.Location = new System.Drawing.Point(308, 318);
            this.btnDone.Margin = new System.Windows.Forms.Padding(0);
            this.btnDone.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13894);
            this.btnDone.NormalImage = null;
            this.btnDone.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDone.PressedImage = null;
            this.btnDone.Radius = 4;
            this.btnDone.ShowButtonBorder = true;
            this.btnDone.Size = new System.Drawing.Size(86, 34);
            this.btnDone.TabIndex = 34;
            this.btnDone.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(86960);
            this.btnDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDone.TextInnerPadding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnDone.TextPadding = 0;
            this.btnDone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.dSkinToolTip.SetToolTip(this.btnDone, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89126));
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // YQZing
            // 
            this.YQZing.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.YQZing.Location = new System.Drawing.Point(272, 251);
            this.YQZing.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(87586);
            this.YQZing.Size = new System.Drawing.Size(138, 24);
            this.YQZing.TabIndex = 1;
            this.YQZing.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89218);
            // 
            // YQZComplete1
            // 
            this.YQZComplete1.AutoSize = true;
            this.YQZComplete1.BackColor = System.Drawing.Color.Transparent;
            this.YQZComplete1.BitmapCache = false;
            this.YQZComplete1.Controls.Add(this.lbl1);
            this.YQZComplete1.Controls.Add(this.lblTime);
            this.YQZComplete1.Controls.Add(this.lbl2);
            this.YQZComplete1.Location = new System.Drawing.Point(191, 249);
            this.YQZComplete1.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(87528);
            this.YQZComplete1.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89238))));
            this.YQZComplete1.Size = new System.Drawing.Size(341, 30);
            this.YQZComplete1.TabIndex = 5;
            // 
            // lbl1
            // 
            this.lbl1.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl1.ForeColor = System.Drawing.Color.Black;
            this.lbl1.Location = new System.Drawing.Point(3, 3);
            this.lbl1.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89290);
            this.lbl1.Size = new System.Drawing.Size(154, 24);
            this.lbl1.TabIndex = 4;
            this.lbl1.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89302);
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTime.ForeColor = System.Drawing.Color.Blue;
            this.lblTime.Location = new System.Drawing.Point(163, 3);
            this.lblTime.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89324);
            this.lblTime.Size = new System.Drawing.Size(26, 24);
            this.lblTime.TabIndex = 5;
            this.lblTime.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89342);
            // 
            // lbl2
            // 
            this.lbl2.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl2.ForeColor = System.Drawing.Color.Black;
            this.lbl2.Location = new System.Drawing.Point(195, 3);
            this.lbl2.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89350);
            this.lbl2.Size = new System.Drawing.Size(138, 24);
            this.lbl2.TabIndex = 6;
            this.lbl2.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89362);
            // 
            // YQZComplete2
            // 
            this.YQZComplete2.AutoSize = true;
            this.YQZComplete2.BackColor = System.Drawing.Color.Transparent;
            this.YQZComplete2.BitmapCache = false;
            this.YQZComplete2.Controls.Add(this.lbl3);
            this.YQZComplete2.Controls.Add(this.lblDWCount);
            this.YQZComplete2.Controls.Add(this.lbl4);
            this.YQZComplete2.Controls.Add(this.lblFRCount);
            this.YQZComplete2.Controls.Add(this.lbl5);
            this.YQZComplete2.Controls.Add(this.lblWriteCount);
            this.YQZComplete2.Controls.Add(this.lbl6);
            this.YQZComplete2.Location = new System.Drawing.Point(143, 281);
            this.YQZComplete2.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(87452);
            this.YQZComplete2.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89382))));
            this.YQZComplete2.Size = new System.Drawing.Size(427, 33);
            this.YQZComplete2.TabIndex = 4;
            // 
            // lbl3
            // 
            this.lbl3.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl3.ForeColor = System.Drawing.Color.Silver;
            this.lbl3.Location = new System.Drawing.Point(3, 3);
            this.lbl3.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89434);
            this.lbl3.Size = new System.Drawing.Size(72, 24);
            this.lbl3.TabIndex = 3;
            this.lbl3.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(87830);
            // 
            // lblDWCount
            // 
            this.lblDWCount.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDWCount.ForeColor = System.Drawing.Color.Blue;
            this.lblDWCount.Location = new System.Drawing.Point(81, 3);
            this.lblDWCount.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89446);
            this.lblDWCount.Size = new System.Drawing.Size(16, 24);
            this.lblDWCount.TabIndex = 4;
            this.lblDWCount.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5398);
            // 
            // lbl4
            // 
            this.lbl4.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl4.ForeColor = System.Drawing.Color.Silver;
            this.lbl4.Location = new System.Drawing.Point(103, 3);
            this.lbl4.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89470);
            this.lbl4.Size = new System.Drawing.Size(88, 24);
            this.lbl4.TabIndex = 5;
            this.lbl4.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89482);
            // 
            // lblFRCount
            // 
            this.lblFRCount.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblFRCount.ForeColor = System.Drawing.Color.Blue;
            this.lblFRCount.Location = new System.Drawing.Point(197, 3);
            this.lblFRCount.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89496);
            this.lblFRCount.Size = new System.Drawing.Size(16, 24);
            this.lblFRCount.TabIndex = 6;
            this.lblFRCount.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5398);
            // 
            // lbl5
            // 
            this.lbl5.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl5.ForeColor = System.Drawing.Color.Silver;
            this.lbl5.Location = new System.Drawing.Point(219, 3);
            this.lbl5.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89520);
            this.lbl5.Size = new System.Drawing.Size(105, 24);
            this.lbl5.TabIndex = 7;
            this.lbl5.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89532);
            // 
            // lblWriteCount
            // 
            this.lblWriteCount.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWriteCount.ForeColor = System.Drawing.Color.Blue;
            this.lblWriteCount.Location = new System.Drawing.Point(330, 3);
            this.lblWriteCount.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89548);
            this.lblWriteCount.Size = new System.Drawing.Size(16, 24);
            this.lblWriteCount.TabIndex = 8;
            this.lblWriteCount.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5398);
            // 
            // lbl6
            // 
            this.lbl6.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl6.ForeColor = System.Drawing.Color.Silver;
            this.lbl6.Location = new System.Drawing.Point(352, 3);
            this.lbl6.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89578);
            this.lbl6.Size = new System.Drawing.Size(22, 24);
            this.lbl6.TabIndex = 9;
            this.lbl6.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89590);
            // 
            // picYQZ
            // 
            this.picYQZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picYQZ.Image = global::TorveRex.UI.Properties.Resources.Signing;
            this.picYQZ.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.Signing};
            this.picYQZ.Location = new System.Drawing.Point(222, 0);
            this.picYQZ.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(87130);
            this.picYQZ.Size = new System.Drawing.Size(266, 247);
            this.picYQZ.TabIndex = 1;
            this.picYQZ.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10638);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.pnlProgress2);
            this.pnlTop.Controls.Add(this.pnlProgress0);
            this.pnlTop.Controls.Add(this.picProgress2);
            this.pnlTop.Controls.Add(this.picProgress0);
            this.pnlTop.Controls.Add(this.progressBar1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(87296);
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(87312))));
            this.pnlTop.Size = new System.Drawing.Size(720, 82);
            this.pnlTop.TabIndex = 4;
            this.pnlTop.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5258);
            // 
            // pnlProgress2
            // 
            this.pnlProgress2.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlProgress2.Location = new System.Drawing.Point(507, 44);
            this.pnlProgress2.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89596);
            this.pnlProgress2.Size = new System.Drawing.Size(63, 21);
            this.pnlProgress2.TabIndex = 40;
            this.pnlProgress2.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89624);
            // 
            // pnlProgress0
            // 
            this.pnlProgress0.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlProgress0.Location = new System.Drawing.Point(136, 44);
            this.pnlProgress0.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89636);
            this.pnlProgress0.Size = new System.Drawing.Size(63, 21);
            this.pnlProgress0.TabIndex = 38;
            this.pnlProgress0.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89664);
            // 
            // picProgress2
            // 
            this.picProgress2.BackgroundImage = global::TorveRex.UI.Properties.Resources.progress_0;
            this.picProgress2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picProgress2.Image = null;
            this.picProgress2.Images = null;
            this.picProgress2.Location = new System.Drawing.Point(526, 18);
            this.picProgress2.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89676);
            this.picProgress2.Size = new System.Drawing.Size(20, 20);
            this.picProgress2.TabIndex = 37;
            this.picProgress2.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11150);
            // 
            // picProgress0
            // 
            this.picProgress0.BackgroundImage = global::TorveRex.UI.Properties.Resources.progress_2;
            this.picProgress0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picProgress0.Image = null;
            this.picProgress0.Images = null;
            this.picProgress0.Location = new System.Drawing.Point(157, 18);
            this.picProgress0.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89704);
            this.picProgress0.Size = new System.Drawing.Size(20, 20);
            this.picProgress0.TabIndex = 35;
            this.picProgress0.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10638);
            // 
            // progressBar1
            // 
            this.progressBar1.AutoSize = false;
            this.progressBar1.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.progressBar1.Borders.AllWidth = 0;
            this.progressBar1.Borders.BottomWidth = 0;
            this.progressBar1.Borders.LeftWidth = 0;
            this.progressBar1.Borders.RightWidth = 0;
            this.progressBar1.Borders.TopWidth = 0;
            this.progressBar1.DuiBackgroundRender.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.progressBar1.DuiBackgroundRender.Radius = 24;
            this.progressBar1.DuiBackgroundRender.RenderBorders = true;
            this.progressBar1.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5118), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(14, 94, 251);
            this.progressBar1.ForeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(14, 94, 251)};
            this.progressBar1.ForeColorsAngle = 360F;
            this.progressBar1.ForeImageDrawMode = (DSkin.DirectUI.ForeImageDrawModes)4;
            this.progressBar1.Location = new System.Drawing.Point(144, 16);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar1.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89732);
            this.progressBar1.Size = new System.Drawing.Size(411, 26);
            this.progressBar1.TabIndex = 34;
            this.progressBar1.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(86884);
            this.progressBar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressBar1.TextEffect = (DSkin.DirectUI.TextEffects)3;
            // 
            // SmartSignCompleteLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 495);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(89760);
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(86838);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SmartSignCompleteLoading_FormClosing);
            this.Load += new System.EventHandler(this.SmartSignCompleteLoading_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            this.YQZComplete1.ResumeLayout(false);
            this.YQZComplete1.PerformLayout();
            this.YQZComplete2.ResumeLayout(false);
            this.YQZComplete2.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        protected DSkin.Controls.DSkinPanel pnlMiddle;
        public DSkin.Controls.DSkinLabel YQZing;
        public DSkin.Controls.DSkinPictureBox picYQZ;
        public DSkin.Controls.DSkinPanel pnlTop;
        protected DSkin.Controls.DSkinPictureBox picProgress0;
        public DSkin.Controls.DSkinProgressBar progressBar1;
        protected DSkin.Controls.DSkinLabel pnlProgress2;
        protected DSkin.Controls.DSkinLabel pnlProgress0;
        protected DSkin.Controls.DSkinPictureBox picProgress2;
        public DSkin.Controls.DSkinFlowLayoutPanel YQZComplete2;
        protected DSkin.Controls.DSkinLabel lbl3;
        public DSkin.Controls.DSkinLabel lblDWCount;
        protected DSkin.Controls.DSkinLabel lbl4;
        public DSkin.Controls.DSkinLabel lblFRCount;
        protected DSkin.Controls.DSkinLabel lbl5;
        public DSkin.Controls.DSkinLabel lblWriteCount;
        protected DSkin.Controls.DSkinLabel lbl6;
        public DSkin.Controls.DSkinFlowLayoutPanel YQZComplete1;
        public DSkin.Controls.DSkinLabel lbl1;
        public DSkin.Controls.DSkinLabel lblTime;
        public DSkin.Controls.DSkinLabel lbl2;
        protected TalreNex.Controls.BlueButton btnDone;
    }
}
