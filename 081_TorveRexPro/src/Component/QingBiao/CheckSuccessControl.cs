/*
 * Shows two lists on a confirmation panel: package rows taken from TbFileInfo.KbInfor, and
 * title/content rows for the project number, bid document number, key and dynamic password. The
 * caller sets tBContext, TbFileInfo and TBXmlPath, then calls OnPrepareOpen. That fills the
 * package list, reads two values from the XML into bsCreateGuid and bsJqm, and then builds the
 * second list from them. ContainsContent becomes true when either list gets rows. The copy button
 * puts the non-empty rows of dtTBTZ on the clipboard.
 */
using System;
using System.ComponentModel;
using System.Data;


using System.Windows.Forms;
using DSkin.Controls;
using TorveRex.Bizlogic.Business;
using TalreNex.Controls;
using Alvorio.ZTB.QingBiao;

using Alvorio.QB.QBController;
using Alvorio.QB.QBService.WebServices;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Pro.Component.QingBiao
{
    /// <summary>
    /// 文件成功温馨提示
    /// </summary>
    public partial class CheckSuccessControl : DSkinUserControl
    {
        public TorveRex.Bizlogic.global.TBContext tBContext;
        public KBInfor kbInfor;
        /// <summary>
        /// 对应父类中的TbFileInfo用对象储存
        /// </summary>
        public TorveRex.Bizlogic.global.TBFileInfo TbFileInfo;
        public BSCheckInfo checkInfo;
    
        private string _companyText;
        /// <summary>
        /// 公司文本，提供给父容器查询
        /// </summary>
        public string CompanyText
        {
            get { return _companyText; }
            set { _companyText = value; }
        }
        private string _tbXmlPath;
        public string TBXmlPath
        {
            get { return _tbXmlPath; }
            set { _tbXmlPath = value; }
        }
        private bool _containsContent;
        public bool ContainsContent
        {
            get
            {
                return _containsContent;
            }
            set
            {
                _containsContent = value;
            }
        }
        /// <summary>
        /// Both start empty and are filled by ReadTBXmlInfo. If one is still empty, ShowTBTZ leaves
        /// its row out.
        /// </summary>
        protected string bsCreateGuid = "";
        protected string bsJqm = "";

        public CheckSuccessControl()
        {
            InitializeComponent();
         
        }

        /// <summary>
        /// ReadTBXmlInfo must run before ShowTBTZ, because ShowTBTZ reads bsJqm and bsCreateGuid.
        /// </summary>
        public void OnPrepareOpen()
        {
            //显示标书信息
            ShowCBInfo();
            tBContext.CheckBSManage.ReadTBXmlInfo(TBXmlPath, out bsCreateGuid, out bsJqm);
            //显示投标委托
            ShowTBTZ();
        }

        private void CheckSuccessControl_Load(object sender, EventArgs e)
        {
            // Fits the control to the bottom of pnlTBTZ plus 20 px. With the designer values (Y
            // 282, height 318) this gives 620.
            this.Height = pnlTBTZ.Location.Y + pnlTBTZ.Height + 20;
        }
        /// <summary>
        /// 绘制标书信息
        /// </summary>
        private void ShowCBInfo()
        {
            // Returns before pnlTBTZ is moved and before ContainsContent is set.
            if(this.TbFileInfo==null)
            {
                pnlCBInfo.Visible = false;
                return;
            }
            DataTable dtCBInfo = this.TbFileInfo.KbInfor;
            lstBoxCBInfo.Items.Clear();
            if (dtCBInfo.Rows.Count > 0)
            {
                int totallStrLen = 0;
                for (int i = 0; i < dtCBInfo.Rows.Count; i++)
                {
                    // The section suffix is added only when KBSection is non-blank after trimming.
                    // KBName "A" with KBSection "2" gives "A(标段：2)".
                    string pkgName = dtCBInfo.Rows[i]["KBName"].ToString() + ( !String.IsNullOrEmpty( dtCBInfo.Rows[i]["KBSection"].ToString().Trim())? "(标段："+dtCBInfo.Rows[i]["KBSection"].ToString()+")":"");
                    CBInfoListItem item = new CBInfoListItem(lstBoxCBInfo.Width,
                        pkgName,
                        dtCBInfo.Rows[i]["KBUnit"].ToString());
                    // Only the last item gets the light bottom border, which closes the list.
                    if (i == dtCBInfo.Rows.Count - 1)
                    {
                        item.Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
                    }
                    lstBoxCBInfo.Items.Add(item);
                    totallStrLen += item.Height;
                }
                // The list is as tall as all its items together, and the panel adds the list's top
                // offset. Three items of 40 px give a list of 120 and a panel of 205.
                lstBoxCBInfo.Height = totallStrLen;
                this.pnlCBInfo.Height = lstBoxCBInfo.Height + lstBoxCBInfo.Location.Y;
                pnlCBInfo.Visible = true;
                this.ContainsContent = true;
            }
            else
            {
                pnlCBInfo.Visible = false;
            }
            // Puts pnlTBTZ's top at the bottom of pnlCBInfo, even when pnlCBInfo is hidden.
            pnlTBTZ.Location = new System.Drawing.Point(0, pnlCBInfo.Location.Y + pnlCBInfo.Height);
        }
        protected DataTable dtTBTZ;

        /// <summary>
        /// 绘制投标通知
        /// </summary>
        protected virtual void ShowTBTZ()
        {

            // Kept in a field so btnCopy_Click can read the same rows again.
            dtTBTZ = new DataTable();
            dtTBTZ.Columns.Add("title");
            dtTBTZ.Columns.Add("content");
            DataRow row = dtTBTZ.NewRow();
            row["title"] = "项目编号：";
            row["content"] = this.bsJqm;
            dtTBTZ.Rows.Add(row);
            row = dtTBTZ.NewRow();
            row["title"] = "标书编号：";
            row["content"] = this.bsCreateGuid;
            dtTBTZ.Rows.Add(row);
            row = dtTBTZ.NewRow();
            row["title"] = "密钥：";
            // The key and dynamic password come from the global state, not from the XML file.
            row["content"] = Alvorio.QB.QingBiaoModel.GlobalQingBiao.gDate.gTbtz_Qdxx.qdLock;
            dtTBTZ.Rows.Add(row);
            row = dtTBTZ.NewRow();
            row["title"] = "动态口令：";
            row["content"] = Alvorio.QB.QingBiaoModel.GlobalQingBiao.gDate.gTbtz_Qdxx.qdMackey;
            dtTBTZ.Rows.Add(row);
            lstBoxTBTZ.Items.Clear();

            int totallStrLen = 0;
            for (int i = 0; i < dtTBTZ.Rows.Count; i++)
            {
               
                // Rows with empty content are skipped, so the list holds between zero and four
                // items.
                if (!String.IsNullOrEmpty(dtTBTZ.Rows[i]["content"].ToString()))
                {
                    CBInfoListItem pkgName = new CBInfoListItem(lstBoxTBTZ.Width,
                        dtTBTZ.Rows[i]["title"].ToString(),
                        dtTBTZ.Rows[i]["content"].ToString());
                
                    lstBoxTBTZ.Items.Add(pkgName);
                    totallStrLen += pkgName.Height;
                }
            }
            if(this.lstBoxTBTZ.Items.Count>0){
                // Panel height is the list's current height plus its top offset. With the
                // designer's 190 and 85 this is 275.
                this.pnlTBTZ.Height = lstBoxTBTZ.Height + lstBoxTBTZ.Location.Y;
                pnlTBTZ.Visible = true;

                for (int i = 0; i < this.lstBoxTBTZ.Items.Count; i++)
                {
                
                    if (i == this.lstBoxTBTZ.Items.Count - 1)
                    {
                        this.lstBoxTBTZ.Items[i].Borders.BottomColor = System.Drawing.Color.FromArgb(230, 230, 230);
                    }
                }
            this.ContainsContent = true;
            }
            else
            {
                pnlTBTZ.Visible = false;
            }
            
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            string copy = "";
            // Each non-empty row becomes "title content" followed by a newline, such as "密钥： X".
            // An empty string is copied when ShowTBTZ has not run.
            if (dtTBTZ != null && dtTBTZ.Rows.Count > 0)
            {
                for (int i = 0; i < dtTBTZ.Rows.Count; i++)
                {

                    if (!String.IsNullOrEmpty(dtTBTZ.Rows[i]["content"].ToString()))
                    {
                        copy = copy + dtTBTZ.Rows[i]["title"].ToString() + " " + dtTBTZ.Rows[i]["content"].ToString() + "\n";
                    }
                }
            }
            Clipboard.SetDataObject(copy);
            MsgBox.ShowOK("复制成功！");
        }
    

       
    }
}
