using TorveRex.Bizlogic.@global;
using TorveRex.UI.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace TorveRex.Bizlogic.限额
{
    public class PDFShowHelper : TorveRex.Bizlogic.Common.PDFShowHelper
    {
        public override string GetInitCmd(string CerSN, string SignMode, string Name = "")
        {
            if (IsHXBZT())
            {
                // The certificate serial number is inserted inside double quotes next to a fixed
                // platform code.
                string param = "platformcode:\"HX330000\",dognum:\"" + CerSN + "\"";
                // The init callback ignores its result, and a script error is shown through alert.
                return "var getTimestamp=new Date().getTime();try{var oSecurity = new HxSecurity({ host:\"http://127.0.0.1:9816/lps"
                 + "+'?s='+getTimestamp\"});oSecurity.InitProject({" + param + "},function(json){});}catch(e){alert(e);}";
            }
            else
            {
                return base.GetInitCmd(CerSN, SignMode, Name);
            }
        }

        public override string GetOpenFileCmd(string filePath)
        {
            if (IsHXBZT())
            {
                // Returns an empty command, so this mode produces no open-file script.
                return "";
            }
            else
            {
                return base.GetOpenFileCmd(filePath);
            }
        }


        public override string GetSignCountJS(string pdffilepath)
        {
            if (IsHXBZT())
            {
                StringBuilder scripebuilder = new StringBuilder();
                // The script defines GetSignCount and then calls it with the path, so the script's
                // last value is the signature count. A reply without a VerList yields 0.
                scripebuilder.AppendLine("function GetSignCount(pdffilepath) {");
                string innerScript = "var getTimestamp=new Date().getTime();"
+ "var oSecurity=new HxSecurity({host:\"http://127.0.0.1:9816/lps+'?s='+getTimestamp\"});"
+ "var signcount;"
+ "var signlist;"
+ "var file2path=pdffilepath;"
+ "oSecurity.VerifySianature({filepath:file2path,},function (json) {"
+ "signlist=eval(json)['retvalue'];"
+ "try{"
+ "signcount=signlist['VerList'].length;"
+ "}catch(e){"
+ "signcount=0;"
+ "}"
+ "});"
+ "return signcount;";
                scripebuilder.AppendLine(innerScript);
                scripebuilder.AppendLine("}");
                // Double backslashes are replaced first so each becomes one slash. For example,
                // "C:\\d\\f.pdf" and "C:\d\f.pdf" both give "C:/d/f.pdf".
                scripebuilder.AppendLine("GetSignCount('"+ pdffilepath.Replace("\\\\","/").Replace("\\", "/") + "');");
                return scripebuilder.ToString();
            }
            else
            {
                return base.GetSignCountJS(pdffilepath);
            }
        }

        public override string HideSignButton()
        {
            if (IsHXBZT())
            {
                // Sends viewer command type "4" with value 0 and returns the reply's retcode.
                return "var getTimestamp=new Date().getTime();"
+ "var oSecurity=new HxSecurity({host:\"http://127.0.0.1:9816/lps+'?s='+getTimestamp\"});"
+ "oSecurity.SetOperatCommandOfPdf({type:\"4\",value:0,},"
+ "function (json) {"
+ "return json['retcode'];"
+ "});";
            }
            else
            {
                return base.HideSignButton();
            }
        }

        public override bool IsOnInit()
        {
            if (IsHXBZT())
            {
                // In this mode initialisation is always reported as supported.
                return true;
            }
            else
            {
                return base.IsOnInit();
            }

        }



        public override string GetVScrollLocationCmd()
        {
            if (IsHXBZT())
            {
                StringBuilder scripebuilder = new StringBuilder();
                // filepath is declared at script level so the path callback can store the current
                // PDF path before the page query runs.
                scripebuilder.AppendLine("var filepath=\"\";");
                scripebuilder.AppendLine("function GetPdfUseingPage() {");
                // The function returns the current page number taken from the GetPdfUseingPage
                // reply.
                string innerScript = "var getTimestamp=new Date().getTime();"
+ "var oSecurity=new HxSecurity({host:\"http://127.0.0.1:9816/lps+'?s='+getTimestamp\"});"
+ "oSecurity.GetCurPdfPath({},function (json) {"
+ "filepath=eval(json)['retvalue'];"
+ "});"
+ "oSecurity.GetPdfUseingPage({},function (json) {"
+ "curpageNum = eval(json)['retvalue'];"
+ "});"
+ "return curpageNum;";


                scripebuilder.AppendLine(innerScript);
                scripebuilder.AppendLine("}");
                scripebuilder.AppendLine("GetPdfUseingPage(filepath);");
                return scripebuilder.ToString();
            }
            else
            {
                return base.GetVScrollLocationCmd();
            }
        }

        public override string GoToPagePosCmd(int index)
        {
            if (IsHXBZT())
            {
                StringBuilder scripebuilder = new StringBuilder();
                scripebuilder.AppendLine("var filepath=\"\";");
                // The index is embedded as a quoted string, e.g. 3 becomes var pageNum='3', and is
                // sent as command type "1".
                scripebuilder.AppendLine("var pageNum='"+ index.ToString() + "';");
                scripebuilder.AppendLine("function SetOperatCommandOfPdf() {");
                string innerScript = "var getTimestamp=new Date().getTime();"
+ "var oSecurity=new HxSecurity({host:\"http://127.0.0.1:9816/lps+'?s='+getTimestamp\"});"
+ "oSecurity.GetCurPdfPath({},function (json) {"
+ "filepath=eval(json)['retvalue'];"
+ "});"
+ "oSecurity.SetOperatCommandOfPdf({type:\"1\",value:pageNum,},"
+ "function (json) {"
+ "return json['retcode'];"
+ "}); ";


                scripebuilder.AppendLine(innerScript);
                scripebuilder.AppendLine("}");
                scripebuilder.AppendLine("SetOperatCommandOfPdf(filepath);");
                return scripebuilder.ToString();
            }
            else
            {
                return base.GoToPagePosCmd(index);
            }
        }

        public bool IsHXBZT()
        {
            // Exact string comparison: only "65" selects the HxSecurity mode.
            if (BasicDB.Instance.BZT_PdfOpenType.Equals("65"))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public override string GetViewHtmlParams(Dictionary<string, string> dic)
        {
            if (IsHXBZT())
            {
                // Both keys must be present or the dictionary indexer throws. View mode "7" gives
                // only the path query; any other mode appends &pview=true. For example,
                // "D:\x\a.pdf" in mode "2" gives "?filepath=D:/x/a.pdf&pview=true".
                if (dic["PDFViewMode"].ToString().Equals("7"))
                {
                    return "?filepath=" + dic["FilePath"].Replace("\\", "/");
                }
                else
                {
                    return "?filepath=" + dic["FilePath"].Replace("\\", "/") + "&pview=true";
                }
            }
            else
            {
                return base.GetViewHtmlParams(dic);
            }
        }

    }
}
