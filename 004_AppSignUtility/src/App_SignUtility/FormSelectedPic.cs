// Written from its callers (FormMain, OcxTrustSignPDF*): the dialog where the signer picks a seal
// image and the way of signing (SignFunction.signFunctionNo as OcxTrustSignPDF reads it: 0 normal, 1 batch, 2
// cross-page seal, 3 keyword; continuous signing). OK returns the
// pick in _selectedSignImage and signFunction.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using alnedor.Business;
using alnedor.Business.Vo;

namespace App_SignUtility
{
    public class FormSelectedPic : FormBase
    {
        public SignImageVo _selectedSignImage;
        public SignFunction signFunction = new SignFunction();
        private readonly List<SignImageVo> signImages;
        private readonly int pageCount;
        private ListView listViewSeals;
        private ComboBox comboFunction;
        private ComboBox comboCrossType;
        private TextBox textKeyWord;
        private CheckBox checkContinue;
        private Button buttonConfirm;

        public FormSelectedPic(List<SignImageVo> signImageVo, int pageCount)
        {
            signImages = signImageVo ?? new List<SignImageVo>();
            this.pageCount = pageCount;
            InitializeComponent();
            SetFormType("选择印章", false, FormWindowState.Normal);
            ImageList images = new ImageList { ImageSize = new Size(96, 96) };
            foreach (SignImageVo seal in signImages)
            {
                images.Images.Add(SealImage(seal.sealImage));
                listViewSeals.Items.Add(new ListViewItem(seal.sealName ?? "", images.Images.Count - 1) { Tag = seal });
            }
            listViewSeals.LargeImageList = images;
            if (listViewSeals.Items.Count > 0) listViewSeals.Items[0].Selected = true;
        }

        private static Image SealImage(string base64)
        {
            try
            {
                if (!string.IsNullOrEmpty(base64))
                {
                    if (base64.Contains("base64,")) base64 = base64.Substring(base64.IndexOf("base64,") + "base64,".Length);
                    return Image.FromStream(new MemoryStream(Convert.FromBase64String(base64)));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            return new Bitmap(1, 1);
        }

        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            if (listViewSeals.SelectedItems.Count == 0)
            {
                MessageBox.Show("请选择印章");
                return;
            }
            _selectedSignImage = (SignImageVo)listViewSeals.SelectedItems[0].Tag;
            signFunction.signFunctionNo = comboFunction.SelectedIndex;
            signFunction.isContinueSign = checkContinue.Checked;
            signFunction.pdfSignKeyWord = textKeyWord.Text.Trim();
            signFunction.crossType = (short)(comboCrossType.SelectedIndex + 1);
            signFunction.firstPage = 1;
            signFunction.lastPage = pageCount;
            if (signFunction.signFunctionNo == 3 && signFunction.pdfSignKeyWord == "")
            {
                MessageBox.Show("请输入关键字");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            listViewSeals = new ListView { Location = new Point(10, 10), Size = new Size(460, 200), MultiSelect = false, HideSelection = false };
            comboFunction = new ComboBox { Location = new Point(10, 222), Size = new Size(140, 24), DropDownStyle = ComboBoxStyle.DropDownList };
            comboFunction.Items.AddRange(new object[] { "普通签章", "批量签章", "骑缝签章", "关键字签章" });
            comboFunction.SelectedIndex = 0;
            comboCrossType = new ComboBox { Location = new Point(160, 222), Size = new Size(110, 24), DropDownStyle = ComboBoxStyle.DropDownList };
            comboCrossType.Items.AddRange(new object[] { "右骑缝", "左右骑缝", "左骑缝", "上下骑缝" });
            comboCrossType.SelectedIndex = 0;
            textKeyWord = new TextBox { Location = new Point(280, 222), Size = new Size(190, 24) };
            checkContinue = new CheckBox { Location = new Point(10, 256), Size = new Size(140, 24), Text = "连续签章" };
            buttonConfirm = new Button { Location = new Point(390, 256), Text = "确定" };
            buttonConfirm.Click += buttonConfirm_Click;
            panelMain.BackColor = Color.White;
            panelMain.Controls.AddRange(new Control[] { listViewSeals, comboFunction, comboCrossType, textKeyWord, checkContinue, buttonConfirm });
            panelHeader.Size = new Size(480, 32);
            ClientSize = new Size(480, 330);
        }
    }
}
