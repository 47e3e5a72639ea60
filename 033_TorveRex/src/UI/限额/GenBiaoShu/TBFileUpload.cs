/*
 * Customizes the bid-file upload page for this area. Clicking preview opens a fixed-name PDF under
 * the template folder in a viewer dialog. If that PDF does not exist yet, a generator form is
 * created first to produce it. The dialog also receives a notice text and a PDF control type. The
 * notice text depends on the signature types found across the signed files in the project
 * database. The control type comes from project info for the current signing mode. On load, one
 * region hides the preview button and moves the remaining two buttons.
 */
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.UI;
using TorveRex.UI.GenBiaoShu;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorveRex.UI.MibeZo;
namespace TorveRex.UI.限额.GenBiaoShu
{
    /// <summary>
    /// 类 名：TBFileUpLoad
    /// 描 述：文件上传
    /// 功 能:  上传投标书文件
    /// </summary>
    public class TBFileUpload : global::TorveRex.UI.GenBiaoShu.TBFileUpload
    {
        /// <summary>
        /// 方法：panelPrintFile_Click
        /// 功能：点击投标文件预览方法
        /// 参数：((sender, e)
        /// </summary>
        protected override void panPrintFile_Click(object sender, System.EventArgs e)
        {
            // An existing preview file is reused as is, so the PDF is only generated when it is
            // absent.
            string Path = this.TBContext.TemplateSavaPath + "投标文件(预览).pdf";
            string LableInfo = GetLableInfo();
            if (!System.IO.File.Exists(Path))
            {
                // The generator type is registered under the string key "-100". Calling its
                // step-view handler with null arguments is what produces the preview PDF at Path
                // before the viewer opens.
                GenTouBiaoFile objGen = System.Activator.CreateInstance(this.TBContext.FormTypelst[string.Format("{0}", -100)]) as GenTouBiaoFile;
                objGen.TBContext = this.TBContext;
                objGen.pStepView_Click(null, null);
            }

            frmXEViewPDF fm_frmXEViewPDF = new frmXEViewPDF() { FilePath = Path, LabInfo = LableInfo, TBContext = this.TBContext, ControlType = SetPDFType() };
            fm_frmXEViewPDF.ShowDialog();
        }

        /// <summary>
        /// 方法：SetPDFType
        /// 功能：设置PDF的控件类型：XE2012/PDFIUM
        /// 参数：()
        /// </summary>
        private string SetPDFType()
        {
            // The result stays empty when the signing mode is neither CA nor BZT, or when reading
            // project info throws. The two checks compare the same value, so at most one of them
            // assigns.
            string pdftype = "";
            try
            {
                if (global::TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.CASelected)
                {
                    pdftype = this.TBContext.ProjectFileInfo.GetProjectInforEx("PDFType");
                }
                if (global::TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.BZTSelected)
                {
                    pdftype = this.TBContext.ProjectFileInfo.GetProjectInforEx("BZTPDFType");
                }
            }
            catch (Exception)
            {
                pdftype = "";
            }
            return pdftype;
        }

        /// <summary>
        /// 方法：LoadData
        /// 功能：加载数据
        /// 参数：()
        /// </summary>
        protected override void TBFileUpload_Load(object sender,System.EventArgs e)
        {
            // Base loading runs first, so the region-specific layout below overrides the base
            // button positions.
            base.TBFileUpload_Load(sender, e);
            if (TBContext.DQInfo == "DQ_SanMing")
            {
                epBtnPrintFile.Visible = false;
                epBtnUploadBS.Location = new Point(51, 96);
                epBtnUploadHistroy.Location = new Point(204, 96);
            }
        }

        /// <summary>
        /// 方法：GetLableInfo
        /// 功能：获取预览界面的提示信息
        /// 参数：()
        /// </summary>
        protected override string GetLableInfo()
        {
            // The default text says both signatures and drawings are missing. It is narrowed to
            // drawings only when a single accepted signature type is found, or when
            // BZT_PdfOpenType is "67".
            string LableInfo = "此处预览将不会显示签章信息以及图纸文件，不会影响正常投标。";
            if (EXExistEMPSignType())
            {
                LableInfo = "此处预览将不会显示图纸文件，不会影响正常投标。";
            }
            // Each call to EXExistEMPSignType reruns all of its database queries.
            if (!(EXExistEMPSignType()) && this.TBContext.BasicDB.BZT_PdfOpenType.Equals("67"))
            {
                LableInfo = "此处预览将不会显示图纸文件，不会影响正常投标。";
            }
            return LableInfo;
        }

        /// <summary>
        /// Returns true only when all signed files together use exactly one signature type and
        /// MergePdfFiles.IsXSPDF accepts it. No signed files, or mixed types, give false.
        /// </summary>
        protected bool EXExistEMPSignType()
        {
            Dictionary<string, string> SignatureTypelist = new Dictionary<string, string>();
            // The flag is matched as both 1 and true, to cover either stored form.
            DataView DV = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where isqianzhang = 1 or isqianzhang = true", null);
            for (int i = 0; i < DV.Count; i++)
            {
                // Single quotes in the catalog name are doubled so the value stays a valid SQL
                // literal.
                DataView SignatureTypeDv = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where FileCatalog = '" + DV[i]["FileCatalog"].ToString().Replace("'", "''") + "'", null);
                // When the file's form has DisplayType "1", the types come from every TechPDFFile
                // row with FileType "1" instead of from the file row itself.
                if (SignatureTypeDv.Count > 0 && SignatureTypeDv[0]["DisplayType"].ToString() == "1")
                {
                    DataView BigFileDataView = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TechPDFFile", null);
                    foreach (DataRowView item in BigFileDataView)
                    {
                        //判断是否是PDF文档
                        if (item["FileType"].ToString() != "1") { continue; }
                        //获取文件的签章类型
                        string subSignatureType = item["SignatureType"].ToString();
                        if (!SignatureTypelist.ContainsKey(subSignatureType))
                        {
                            SignatureTypelist.Add(subSignatureType, subSignatureType);
                        }
                    }
                }
                else
                {
                    string SignatureType = DV[i]["SignatureType"].ToString();//获取文件的签章类型
                    if (!SignatureTypelist.ContainsKey(SignatureType))
                    {
                        SignatureTypelist.Add(SignatureType, SignatureType);
                    }
                }
            }

            // For example, two signed files both of type A leave one key, so A is tested. Types A
            // and B leave two keys, so the result is false.
            if (SignatureTypelist.Count == 1)
            {
                if (MergePdfFiles.IsXSPDF(SignatureTypelist.First().Value))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
