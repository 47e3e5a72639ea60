// Own code of TorveRex.Pro written for the build: where batch signing (BatchSignPDF) puts the seal when positions
// are to be chosen (BasicDB.BatchSignPositionSelect). Written from that caller: the first file's
// first page size is shown for reference, the user gives the seal's position on the page (points
// from its lower left corner) or a keyword to seal beside, and OK hands one BatchSignInfo on.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using TalreNex.Controls;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Pro.ProForm
{
    public class PDFSignPostion : BaseForm
    {
        private NumericUpDown numX;
        private NumericUpDown numY;
        private TextBox txtKeyWord;
        private Label lblPage;

        /// <summary>The PDF whose page size is the reference.</summary>
        public string FilePath { get; set; }

        public bool IsSmartSign { get; set; }

        /// <summary>The positions chosen (filled on OK).</summary>
        public List<BatchSignInfo> SignInfoList { get; set; }

        public PDFSignPostion()
        {
            this.Size = new System.Drawing.Size(420, 260);
            this.Text = "签章位置";
            lblPage = new Label { Name = "lblPage", AutoSize = true, Location = new System.Drawing.Point(28, 20) };
            numX = new NumericUpDown { Name = "numX", Maximum = 100000, DecimalPlaces = 1, Location = new System.Drawing.Point(130, 50) };
            numY = new NumericUpDown { Name = "numY", Maximum = 100000, DecimalPlaces = 1, Location = new System.Drawing.Point(130, 80) };
            txtKeyWord = new TextBox { Name = "txtKeyWord", Width = 200, Location = new System.Drawing.Point(130, 110) };
            BlueButton btnOK = new BlueButton { Name = "btnOK", Text = "确定", Size = new System.Drawing.Size(80, 30), Location = new System.Drawing.Point(200, 160) };
            WhiteGrayButton btnCancel = new WhiteGrayButton { Name = "btnCancel", Text = "取消", Size = new System.Drawing.Size(80, 30), Location = new System.Drawing.Point(295, 160) };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
            this.mainPanel.Controls.AddRange(new Control[]
            {
                lblPage, numX, numY, txtKeyWord, btnOK, btnCancel,
                new Label { Text = "横坐标(X)：", AutoSize = true, Location = new System.Drawing.Point(28, 52) },
                new Label { Text = "纵坐标(Y)：", AutoSize = true, Location = new System.Drawing.Point(28, 82) },
                new Label { Text = "关键字：", AutoSize = true, Location = new System.Drawing.Point(28, 112) }
            });
            this.Load += PDFSignPostion_Load;
        }

        private void PDFSignPostion_Load(object sender, EventArgs e)
        {
            try
            {
                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(FilePath);
                iTextSharp.text.Rectangle size = reader.GetPageSize(1);
                reader.Close();
                lblPage.Text = "参考页面大小：" + size.Width + " × " + size.Height;
                numX.Maximum = (decimal)size.Width;
                numY.Maximum = (decimal)size.Height;
            }
            catch (Exception)
            {
                lblPage.Text = "无法读取参考文件的页面大小";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            BatchSignInfo info = new BatchSignInfo();
            info.SignType = IsSmartSign ? "智能签章" : "签章";
            info.PositionX = (float)numX.Value;
            info.PositionY = (float)numY.Value;
            info.KeyWord = txtKeyWord.Text.Trim();
            SignInfoList = new List<BatchSignInfo> { info };
            this.DialogResult = DialogResult.OK;
        }
    }
}
