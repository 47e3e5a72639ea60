/*
 * ZtbFileExternalHelper chooses the proxy for PDF conversion. It uses ZtbFileExternalProxyExt when
 * editing is not allowed and the UseAsposeWords setting is "1", and ZtbFileExternalProxy
 * otherwise. ZtbFileExternalProxyExt drives an external tool executable through one
 * ZtbCommonProxy, and its constructor sets that tool's folder and file name. Each task builds an
 * InteraInfo holding a task name and, for conversion and compression, a JSON dictionary of
 * parameters, then hands it to ExecuteZtbTool with a timeout. Conversion first checks the input
 * files and extension, then picks a task by extension and shows messages based on the reply. After
 * a successful Word conversion with dialogs on, it also marks Aspose as used in Setting.ini.
 */
using System;
using System.Collections.Generic;
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using System.Data;
using System.IO;
using TorveRex.UI;
using AlvorioWinLib.Common;
using System.Windows.Forms;

namespace TorveRex.UI.DQHubei.ZtbFileExternalProxyExt
{
    public class ZtbFileExternalHelper
    {
        // 是否转换签字盖章检查
        public Boolean IsConvertCheck()
        {
            // When editing is allowed the check is off whatever the config says.
            if (SystemInfo.IsAllowEdit())
            {
                return false;
            }
            // Only the exact string "1" turns the check on; any other value gives false.
            if (AlvorioWinLib.Common.AppSetting.ConfigGetValue("UseAsposeWords") == "1")
            {
                return true;
            }
            return false;
        }

        public string ConvertFileToPDF(String filePath, String destPath)
        {
            string result="";

            if (IsConvertCheck())
            {
                // The two true values are ShowDialog and IsShowProcess. The short overload then
                // fills in no landscape, no A3, message code W001 and a 6000 timeout.
                result = new ZtbFileExternalProxyExt().ConvertFile2PDF(filePath, destPath, true, true);
            }
            else
            {
                // Otherwise the standard proxy does the conversion with the same arguments.
                result = new ZtbFileExternalProxy().ConvertFile2PDF(filePath, destPath, true, true);
            }
            return result;
        }

    }

	public class ZtbFileExternalProxyExt
	{
        //成员变量
        ZtbCommonProxy ztbCommonProxy = new ZtbCommonProxy();

        public ZtbFileExternalProxyExt()
		{
            // Looks for the tool folder beside the running executable first, then one level up.
            // The fallback path is kept without checking that it exists.
            ztbCommonProxy.ZtbToolPath = Application.StartupPath + @"\BranoViaFileToolExt\";
            if (!Directory.Exists(ztbCommonProxy.ZtbToolPath))
            {
                ztbCommonProxy.ZtbToolPath = Application.StartupPath + @"\..\BranoViaFileToolExt\";
            }
            ztbCommonProxy.ZtbToolExeName = "BranoViaFileTool.exe";
        }

        //是否支持文件类型
        public Boolean IsSupportFile(string tag)
        {
            // This is an exact, case-sensitive match that includes the dot, so callers pass a
            // lowercased extension, as ConvertFile2PDF does.
            if (tag == ".doc" || tag == ".docx" || tag == ".xls" || tag == ".xlsx" || tag == ".html" || tag == ".htm" || tag == ".jpg" || tag == ".png" || tag == ".jpeg" || tag == ".bmp" || tag == ".gif" || tag == ".wps" || tag == ".et")
            { return true; }
            return false;
        }

        /// <summary>
        /// 安装虚拟打印机
        /// </summary>
        public string InstallPrinter()
        {
            // No ParamData is set for this task; the tool gets only the task name and a 3000
            // timeout.
            InteraInfo interaInfo = new InteraInfo();
            interaInfo.TaskName = "InstallPrinter";
            return this.ztbCommonProxy.ExecuteZtbTool(interaInfo, 3000);
        }

        public String ConvertFile2PDF(string filePath, string pdfPath, bool ShowDialog = true, bool IsShowProcess = true)
        {           
            return ConvertFile2PDF(filePath, pdfPath, false, false, ShowDialog, IsShowProcess, "W001", 6000, false, true);
        }

        /// <summary>
        /// 转换文件到PDF
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="pdfPath"></param>
        /// <param name="Landscape"></param>
        /// <param name="isPageSizeA3"></param>
        /// <param name="ShowDialog"></param>
        /// <param name="IsShowProcess"></param>
        /// <param name="msgCode"></param>
        /// <param name="timeout"></param>
        /// <param name="IsConvertCheck">是否检查转PDF</param>
        /// <returns></returns>
        public String ConvertFile2PDF(string filePath, string pdfPath,bool Landscape,bool isPageSizeA3,bool ShowDialog = true, bool IsShowProcess = true,string msgCode = "W001",int timeout=6000,bool IsConvertCheck=false,bool IsNoticeLink=true)
        {
            string result;
            //1.将参数转换成json
            Dictionary<String, String> paramData = new Dictionary<string, string>();//存放参数的字典(值:文件路径;Word文件为XXXXXX.docx或者XXXXXX.doc,ppt文件为XXXXXX.ppt或者XXXXXX.pptx,excel文件为XXXXX.xlsx或者XXXXX.xls)
            // filePath may hold several paths joined by ';'. The whole string is passed to the
            // tool unchanged.
            paramData.Add("tmpFilePath", filePath);
            paramData.Add("tmpPDFFilePath", pdfPath);
            paramData.Add("IsShowProcess", IsShowProcess.ToString());
            //2.检查转换文件是否正确
            foreach (string item1 in filePath.Split(';'))
            {
                // Checks every path. The first missing one stops the conversion with a warning,
                // and its message is returned, so a failure is always a non-empty string.
                if (!FileOpi.Exists(item1))
                {
                    result = "转换失败:" + item1 + "不存在！";
                    Log.Error("转换出现异常", new Exception(result));
                    MsgBox.ShowWarning(result);
                    return result;
                }
            }
            // The task is chosen from the first path only. For example, "a.DOCX;b.png" gives
            // ".docx" and runs DocConvertPdf.
            string fileExtension = new FileInfo(filePath.Split(';')[0]).Extension.ToLower();
            if (!IsSupportFile(fileExtension))
            {
                result = "导入文件格式不支持！";
                Log.Error("转换出现异常", new Exception(result));
                MsgBox.ShowWarning(result);
                return result;
            }

            //3.构建InteraInfo
            string methodName = "";
            if (fileExtension == ".doc" || fileExtension == ".docx" || fileExtension == ".wps")
            {
                // useAspose here decides whether the declaration form is shown. The form is
                // skipped only when Setting.ini has UserSetting/Disclaimer equal to "1".
                bool useAspose = true;
                string settingIniPath = Application.StartupPath + "\\Setting.ini";
                if (File.Exists(settingIniPath))
                {
                    Bizlogic.Profile.Profile profile = new Bizlogic.Profile.Ini(settingIniPath);
                    object value = profile.GetValue("UserSetting", "Disclaimer", "");
                    if (value != null && value.ToString() == "1")
                    {
                        useAspose = false;
                    }
                }
                if (useAspose)
                {
                    DeclareForm decForm = new DeclareForm();
                    // Any answer other than OK ends the call with this message, and the tool is
                    // never run.
                    if (decForm.ShowDialog() != DialogResult.OK)
                    {
                        return "用户不同意Aspose转换！";
                    }
                }
                // This key is added for every Word-type file whether or not the form was shown.
                // Later it selects the success handling that writes to Setting.ini.
                paramData.Add("UseAsposeWords", "True");
                // 功能限制时, 如果没有限制拆分功能才能用spire
                if (Bizlogic.@global.BasicDB.Instance.ExistsWeakenedFunctionType("15"))
                {
                    paramData.Add("DisableSpireDoc", "True");
                }
                methodName = "DocConvertPdf";
            }
            else if (fileExtension == ".xls" || fileExtension == ".xlsx" || fileExtension == ".et")
            {
                // Spreadsheets take the A3 flag but not Landscape. Images and HTML take Landscape
                // but not A3.
                paramData.Add("isPageSizeA3", isPageSizeA3.ToString());
                methodName = "ExcelConvertPdf";
            }
            else if (fileExtension == ".jpg" || fileExtension == ".png" || fileExtension == ".jpeg" || fileExtension == ".bmp" || fileExtension == ".gif")
            {
                paramData.Add("Landscape", Landscape.ToString());
                methodName = "ConvertImage2PDF";
            }else if (fileExtension == ".html" || fileExtension == ".htm")
            {
                paramData.Add("Landscape", Landscape.ToString());
                methodName = "ConvertHtml2PDF";
            }

            // Every extension accepted by IsSupportFile matches one branch above, so methodName is
            // never empty here.
            InteraInfo interaInfo = new InteraInfo();
            interaInfo.TaskName = methodName;
            interaInfo.ParamData = JSONHelper.JsonSerializer(paramData);

            //4.执行
            result = ztbCommonProxy.ExecuteZtbTool(interaInfo, timeout);
            // A "WordHasLinks" reply means the tool removed hyperlinks. It counts as success and
            // returns "" whether or not the notice is shown. This skips the output-file check and
            // the Setting.ini update.
            if (result.Equals("WordHasLinks") & IsNoticeLink)
            {
                MsgBox.ShowInformation("友情提醒：系统已自动去除文档中的相关超链接，请您仔细核对PDF文件。");
                return "";
            }
            else if (result.Equals("WordHasLinks") && IsNoticeLink == false)
            {
                return "";
            }
            //5.转换完成后的业务逻辑
            if (!FileOpi.Exists(pdfPath))
            {
                result = "转换失败:" + pdfPath + "未转换成功！";
            }
            if (!string.IsNullOrEmpty(result) && ShowDialog)
            {
                // Word and Excel failures show the MsgTips dialog for msgCode instead of the raw
                // text. Images and HTML show the error text itself.
                if (methodName.Equals("DocConvertPdf") || methodName.Equals("ExcelConvertPdf"))
                {
                    Bizlogic.MsgTips msgTips = new Bizlogic.MsgTips(msgCode);
                    msgTips.ShowDialog();
                }
                else
                {
                    MsgBox.ShowError(result);

                }
            }
            // useAspose
            if (paramData.ContainsKey("UseAsposeWords") && string.IsNullOrEmpty(result) && ShowDialog)
            {
                
                string settingIniPath = Application.StartupPath + "\\Setting.ini";
                if (!File.Exists(settingIniPath))
                {
                    File.WriteAllText(settingIniPath, "");
                }
                Bizlogic.Profile.Ini profile = new Bizlogic.Profile.Ini(settingIniPath);
                profile.RemoveEntry("UserSetting", "AlreadyUsedAspose"); // 只能往前追加, 删除写个1
                profile.SetValue("UserSetting", "AlreadyUsedAspose", "1");

                MsgBox.ShowInformation("转换成功，请您仔细核对PDF内容!");
                return "";
            }

            // Any remaining text is the failure reason. It is logged and returned, so an empty
            // return tells callers such as ZtbFileExternalHelper that the conversion succeeded.
            if (!string.IsNullOrEmpty(result))
            {
                Log.Info("转换失败：" + result);
            }
            return result;
        }

        /// <summary>
        /// 压缩Word文档
        /// </summary>
        /// <param name="filePath">文件原位置</param>
        /// <param name="outFilePath">文件压缩后位置</param> 
        public string DoCompressWord(string filePath,string outFilePath)
        {
            //1.将参数转换成json
            Dictionary<String, String> paramData = new Dictionary<string, string>();//存放参数的字典(值:需要压缩的文件)
            // These key names are what the tool receives. Note that "FilePath" starts with a
            // capital letter and "outFilePath" does not.
            paramData.Add("FilePath", filePath);
            paramData.Add("outFilePath", outFilePath);

            //2.构建InteraInfo
            InteraInfo interaInfo = new InteraInfo();
            interaInfo.TaskName = "DoCompressWord";
            interaInfo.ParamData = JSONHelper.JsonSerializer(paramData);

            //3.执行
            try
            {
                // Compression gets a fixed 3000 timeout, unlike conversion, whose timeout the
                // caller sets.
                string result = this.ztbCommonProxy.ExecuteZtbTool(interaInfo, 3000);
                // An error reply is recognised by this prefix. It is rethrown so that tool errors
                // and call exceptions both reach one catch, which logs them and returns the prefix
                // followed by ex.ToString().
                if (result.StartsWith("调用服务出现异常，请联系系统管理员！"))
                {
                    throw new Exception(result);
                }
            }
            catch (Exception ex)
            {
                Log.Error("调用服务出现异常，请联系系统管理员！", ex);
                return "调用服务出现异常，请联系系统管理员！" + ex.ToString();
            }
            // Any other reply counts as success and gives an empty string.
            return "";
        }
    }

}
