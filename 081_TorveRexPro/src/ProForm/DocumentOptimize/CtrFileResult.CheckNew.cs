using System;
using System.Collections.Generic;
using System.Drawing;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.@global;
using TorveRex.UI.TechCheck;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.DocumentOptimize
{
    public partial class CtrFileResult
    {
        /// <summary>
        /// GetCheckResult for a check-point file of the newer format (data.db3): the same analyser
        /// call, which also receives the unit's name and address (GetDWInfoListInfoNew). Null after
        /// an error, which is logged and shown, as in GetCheckResult.
        /// </summary>
        public virtual Dictionary<string, string> GetCheckResultNew(string[] CheckFilePath, string[] CheckPdfPath, string anbiaoFormatPath, string TemplateTmpPath)
        {
            try
            {
                ReflectionFunction reflectionFun = new ReflectionFunction();
                string jsonstr = JSONHelper.JsonSerializer(new AnBiaoJson()
                {
                    MethodName = "CheckFile",
                    XiaQuCode = TBContext.Instance.DQInfo,
                    DQArea = TBContext.Instance.DQInfo,
                    filePath = CheckFilePath,
                    anbiaoFormatPath = anbiaoFormatPath,
                    resultPath = TemplateTmpPath,
                    pdfPath = CheckPdfPath,
                    DanWeiNameLst = GetDWInfoListInfoNew()
                });
                jsonstr = AnBiaoExtensions.ProcessJsonByVersion(jsonstr);
                return reflectionFun.GetInvokeMethod_List("ReflectionFunction", "Run_DataCheckResult", jsonstr);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("检查内部错误，请及时联系开发人员：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowError("检查内部错误，请及时联系开发人员");
                btnOptimize.Enabled = false;
                btnOptimize.BaseColor = Color.FromArgb(173, 210, 248);
                btnOptimize.DuiBackgroundRender.BorderColor = Color.FromArgb(173, 210, 248);
                SourceForm.SetLoadingView(false, "检查内部错误");
                return null;
            }
        }
    }
}
