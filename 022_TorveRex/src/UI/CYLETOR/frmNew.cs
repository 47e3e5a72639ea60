/*
 * Validates the new-project form and, when every check passes, parses the selected tender or
 * clarification file and passes the target path and parsed file to DoCreateProject. The click
 * handler checks, in order, the bidder name, source file, section choice, project name, save
 * folder and name length, then minimizes the window, opens a blank window and records the bidder
 * in TBContext. Parsing, template-code, version and extension checks follow, and each failure from
 * that point calls GetButtonState(true) before returning. TBContext holds the state shared with
 * other code: TBDW, ProjectFilePathName and ZbFilePathName are set here before the project is
 * created.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using LorroLin;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.UI.CYLETOR
{
    /// <summary> 新建投标工程文件主窗口 </summary>
    [TBUI("M_NewFile", true)]
    class frmNew : LorroLin.frmNew
    {
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            // The name is cleaned when CertUnitName is null, or when it is non-empty and differs
            // from the typed name; a name matching the certificate, or an empty certificate name,
            // is kept as typed.
            if (TBContext.CAContext.CertUnitName == null || (!string.IsNullOrEmpty(TBContext.CAContext.CertUnitName) && !this.txtDWName.Text.Equals(TBContext.CAContext.CertUnitName)))
            {
                this.txtDWName.Text = ComFunction.ExcludeCompanyNameChar(this.txtDWName.Text);
            }
            if (string.IsNullOrEmpty(this.txtDWName.Text.Trim()))
            {
                MsgBox.ShowInformation("请点击'读取单位名称'按钮获取投标单位名称或手动填写投标单位名称!");
                return;
            }
            if (string.IsNullOrEmpty(this.lblSelectFile.Text) || (!File.Exists(lblSelectFile.Text.ToString())))
            {
                MsgBox.ShowWarning("请选择招标或答疑文件!");
                return;
            }
            if (!IfSelectBD())
            {
                MsgBox.ShowWarning("请至少选择一个标段!");
                return;
            }
            //保存文件时的投标单位为当前用户名称或CA里的单位名称
            if (string.IsNullOrEmpty(this.txtPrjName.Text))
            {
                MsgBox.ShowWarning("投标工程文件名称未填写，请修改!");
                return;
            }
            if (string.IsNullOrEmpty(this.txtSaveFile.Text) || !Directory.Exists(txtSaveFile.Text))
            {
                MsgBox.ShowWarning("请选择投标工程文件保存的路径或者所选目录不存在!");
                return;
            }

            // An over-long name is replaced by the BiaoDuanNo element read from the selected file,
            // and the handler stops only if that value is also longer than 100 characters.
            if (this.txtPrjName.Text.Length > 100)
            {
                this.txtPrjName.Text = ComFunction.ReadXmlFileElement(this.lblSelectFile.Text, "BiaoDuanNo");
                if (this.txtPrjName.Text.Length > 100)
                {
                    MsgBox.ShowWarning("请限制投标工程文件名称在100字符以内!");
                    return;
                }

            }
            WindowState = FormWindowState.Minimized;
            frmHomeBase.OpenFormByModuleCode("M_CloseProj", null);//激活空白窗口
            TBContext.TBDW = this.txtDWName.Text;

            // In WebCA mode the bidder taken from the text box is overwritten by the certificate's
            // unit name, and IsHaveCAZhengShu records whether a serial number came back.
            if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.WebCAMode)
            {
                var res = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertSN★GetCertUnitName", null);
                if (!string.IsNullOrEmpty(res.ErrorInfo))
                {
                    MsgBox.ShowError(res.ErrorInfo, this);
                    GetButtonState(true);
                    return;
                }
                TBContext.TBDW = res.CertUnitName;
                TBContext.IsHaveCAZhengShu = !string.IsNullOrEmpty(res.CertSN);
            }


            ZBFileInfo zbFile = ZBFileInfo.CreateInstance(TBContext.Area, "");
            try
            {
                zbFile.InitFormFile(lblSelectFile.Text.ToString());

                // The chosen section index is applied only when the file carries more than one
                // section number.
                if (zbFile.MultBiaoDuanNo != null && zbFile.MultBiaoDuanNo.Length > 1)
                {
                    zbFile.MultIndex = selMultiBDIndex;
                }

                zbFile.SeparateZBFile();
                DataView dv = BasicDB.Instance.OpenFBList();
                if (dv.Count > 0)
                {
                    // Single quotes are doubled so the template code forms a valid RowFilter
                    // literal; the filter runs only on a non-empty list, so an empty list accepts
                    // any file.
                    dv.RowFilter = "FBCode='" + (zbFile.UseZBTempCode ?? string.Empty).Replace("'", "''") + "'";
                    if (dv.Count == 0)
                    {
                        GetButtonState(true);
                        throw new Exception("该版本不支持接受该招标文件！");
                    }
                }
            }
            catch (Exception ex)
            {
                GetButtonState(true);
                Golobal.Log.Error("招标或答疑文件有问题，无法正常解析", ex);//打印错误日志
                // The unsupported-template case is recognised by its message text, so this string
                // and the thrown one must stay identical.
                if (ex.Message.ToString().Equals("该版本不支持接受该招标文件！"))
                {
                    MsgBox.ShowError("目前版本不支持接受该招标文件，请联系客服人员！", this);
                }
                else
                {
                    new MsgTips("NZB001").ShowDialog();
                }
                return;
            }
            // Leading 'V' characters are trimmed and ".0" is added when there is no dot: "V1"
            // becomes "1.0", below 2.0, and is rejected, while "V2.1" becomes "2.1" and passes.
            if (!string.IsNullOrEmpty(zbFile.Version) && new Version(zbFile.Version.TrimStart('V') + (zbFile.Version.Contains(".") ? "" : ".0")) < new Version("2.0"))
            {
                GetButtonState(true);
                MsgBox.ShowWarning("该招标文件需要用老版的投标工具来打开！");
                return;
            }
            if (!CheckExt(lblSelectFile.Text, zbFile))
            {
                GetButtonState(true);
                return;
            }


            // An existing ProjectFilePathName is kept; otherwise it is the folder, a backslash,
            // the cleaned project name and BasicDB's extension.
            if (string.IsNullOrEmpty(TBContext.ProjectFilePathName))
            {
                TBContext.ProjectFilePathName = txtSaveFile.Text + "\\" + ComFunction.ReplaceFileName(txtPrjName.Text) + TBContext.BasicDB.ExtendFileName;
            }
            if (File.Exists(TBContext.ProjectFilePathName))
            {
                if (!MsgBox.ShowQuestionYesNo("目录下已存在相同文件，是否替换？", this))
                {
                    GetButtonState(true);
                    return;
                }
            }

            // ZbFilePathName is recorded only in New mode.
            if (TBContext.OpenModel == TBContext.OCType.New)
            {
                TBContext.ZbFilePathName = lblSelectFile.Text;
            }
            //创建工程文件
            frmHomeBase.HideMaskLayer();
            TBContext.FireInitProcessBar("新建工程", 0, 100, ProcessEventArgs.SowType.OnlyMessageText, false, "", null);
            // The path and the parsed file travel together as one object array.
            DoCreateProject(new object[] { TBContext.ProjectFilePathName, zbFile });
        }
    }
}
