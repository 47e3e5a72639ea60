/*
 * Checks that the values on the bid-information confirmation table (KBYLB, read through its key,
 * value and keyExt columns) agree with the project's other documents before the bid is generated.
 * The other documents are the tender letter and other HTML forms, the list XML extracted from
 * project storage, the chosen-manager table QyPMList and the summed item totals in
 * EconHWQingDanCS. HTML sources are loaded one at a time into the shared webBrowser1, and named
 * fields are read with ComFunction.GetHtmlValue. Each read must therefore finish before the
 * browser is pointed at the next file. Each check shows a dialog and returns false on the first
 * blocking problem; otherwise it returns true. CompareXMJL and GetDictionary override the base
 * form and choose their behaviour from TBContext.DQInfo and the project's UseZBTempCode, passing
 * every other combination to the base implementation.
 */
using TorveRex.Bizlogic;
using TorveRex.ITBoard;
using LorroLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using AlvorioWinLib.Common;
using TorveRex.UI.GenBiaoShu;
using TorveRex.UI.MyProPage;
using System.Linq;
namespace TorveRex.UI.MiriRix
{
    public partial class BiaoShuInfoConfirm : GenBiaoShu.BiaoShuInfoConfirm
    {
        #region   比较金额
        /// <summary>
        /// The first regex match takes the first run of digits and an optional fractional part:
        /// group 1 holds the integer digits and group 2 holds the dot and the decimals. The
        /// lookaround replace then inserts a comma before every position that has a whole multiple
        /// of three digits after it. Example: "共1234567.89元" gives group 1 "1234567" and group 2
        /// ".89", which becomes "1,234,567" and then "1,234,567.89". Text with no digits yields "",
        /// and a null value throws a NullReferenceException.
        /// </summary>
        public string ChangeBJ(string value)
        {
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(value.ToString(), @"(\d+)(\.\d+)?");
            //获取整数部分 
            string money1 = match.Groups[1].Value;

            //获取小数点部分 
            string money2 = match.Groups[2].Value;

            //正则表达式：(?<=\d)(?=(\d{3})+$)
            //从右起每隔3位加一个逗号 
            money1 = Regex.Replace(money1, @"(?<=\d)(?=(\d{3})+$)", ",");
            money1 = money1.Replace(@"/(\d{1,3})(?=(\d{3})+(?:$|\D))/g", "$1");

            // The fractional group keeps its leading dot and is appended without grouping, so
            // ".8912" stays as written.
            return money1 + money2;
        }
        /// <summary>
        /// Builds a string of len spaces, used to right-align amounts and roughly centre headings
        /// in warning dialogs. Zero or a negative len skips the loop and returns "", so callers may
        /// pass differences that go below zero. Example: fillempty(3) gives three spaces.
        /// </summary>
        protected string fillempty(int len)
        {
            string ret = "";
            for (int i = 0; i < len; ++i)
            {
                ret += " ";
            }
            return ret;
        }
        /// <summary>
        /// Compares the duration and quality entered on the confirmation table with the Ept_Gq and
        /// Ept_Zlcn fields of the tender letter (the TBFileForm row with FileLX = 1). Duration is
        /// compared on digits only and quality as exact text. A missing table row, a missing
        /// letter, or a letter of display type 25 lets the check pass without comparing.
        /// </summary>
        public bool CompareGQ()
        {
            object gq = 0;
            try
            {
                // When no row has the key 工期, Select returns an empty array and the [0] index
                // throws; the catch treats that as nothing to compare.
                gq = KBYLB.Select("key='工期'")[0]["value"];
            }
            catch
            {
                return true;
            }
          
            // Every non-digit run is removed, so "365日历天" becomes "365". The letter value is
            // cleaned the same way before comparing.
            string gqxx = System.Text.RegularExpressions.Regex.Replace(gq.ToString(), @"[^0-9]+", "");
            string tbh_gq = null;
            try
            {
                tbh_gq = KBYLB.Select("key='质量'")[0]["value"].ToString();
            }
            catch
            {
                return true;
            }
            string tbh_Gyq = "";
            string tbh_Tbzlcn = "";

            // Columns are read by position below: 0 is the file name, 1 the catalog and 2 the
            // display type, so the select list order must stay as it is.
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisplayType From TBFileForm Where FileLX = 1");
            // Display type 25 is the case labelled 开标一览表 in CompareXMJL; such a document is not
            // searched for these fields here.
            if (dv.Count == 0 || dv[0][2].ToString() == "25")
            {
                return true;
            }
            // When GetFile returns an empty path, the browser is not reloaded and keeps whatever
            // document it last showed.
            string path = TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
            if (!String.IsNullOrEmpty(path))
            {
                TBContext.CopyTempCtyle();
                new WebBrowser();
                webBrowser1.Url = new Uri(path);
                // The wait runs on the UI thread. DoEvents pumps messages so the browser can
                // finish loading, and Sleep(100) limits the spin. There is no timeout, so the
                // method blocks until ReadyState is Complete.
                while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                {
                    System.Threading.Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            if (webBrowser1.Document != null)
            {
                // Digits-only cleaning matches gqxx, so "365天" in the letter and "365日历天" on the
                // table both compare as "365".
                tbh_Gyq = System.Text.RegularExpressions.Regex.Replace(ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Gq"), @"[^0-9]+", "");
            }
            tbh_Tbzlcn = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Zlcn");
            if (!tbh_Gyq.Equals(gqxx))
            {
                MsgBox.ShowInformation("工期与投标函中不一致！" + "\r\n" + "投标函：" + tbh_Gyq + "\r\n" + "标书信息确认：" + gqxx);
                return (false);
            }
            // A plain string comparison with no trimming: case, spacing and punctuation must match
            // exactly.
            if (tbh_Tbzlcn != tbh_gq)
            {
                MsgBox.ShowInformation("质量与投标函中不一致！" + "\r\n" + "投标函：" + tbh_Tbzlcn + "\r\n" + "标书信息确认：" + tbh_gq);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks that the project manager, leader or chief supervisor entered on the confirmation
        /// table matches a name chosen in QyPMList. The check uses a separate branch for Huzhou,
        /// for Anji/Anji-new/Pingyang, for Lishui/Taishun, and for template NoFanBenZJRA in other
        /// regions. Each branch collects every problem into msg and shows it once. Only then does
        /// it return false.
        /// </summary>
        public override bool CompareXMJL()
        {
            if (TBContext.DQInfo == "DQHuZhou")
            {
                // Here DQInfo is matched case-sensitively, while the following branches compare
                // the lower-cased value.
                int netDownCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                int printCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");
                string msg = "";
                DataView dvt = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                // tbName only labels the source document in the messages; it becomes 投标函 unless
                // the FileLX = 1 form has display type 25.
                string tbName = "开标一览表";
                if (dvt.Count > 0)
                {
                    if (dvt[0]["DisPlayType"].ToString() != "25")
                    {
                        tbName = "投标函";
                    }
                }
                //验证项目经理是否选择正确
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                    {
                        // Both counts must be above zero. With no downloaded A1 data or none of
                        // the listed form types, the row is skipped and no message is added, so
                        // the check passes.
                        if (netDownCount > 0 && printCount > 0)
                        {
                            string pmList = "";
                            // The chosen names are re-queried for every matching confirmation row.
                            DataView pmDv = TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                            bool flag = true;
                            for (int j = 0; j < pmDv.Count; j++)
                            {
                                // Names are joined with a full-width comma, and the trailing comma
                                // is cut on the last pass. The comparison runs after every
                                // addition, so it tests successive prefixes of the list. With
                                // chosen names A and B, the value "A" matches at j = 0 and "A，B"
                                // matches at j = 1, but "B" alone never matches.
                                pmList += pmDv[j]["Pmname"].ToString() + "，";
                                if (j == pmDv.Count - 1)
                                {
                                    pmList = pmList.Substring(0, pmList.Length - 1);
                                }
                                if (pmList.ToString().Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                                {
                                    flag = false;
                                }
                            }
                            // With no chosen names, pmList stays empty and this message is added;
                            // flag also stays true, so the mismatch message below is added as
                            // well.
                            if (pmDv != null && string.IsNullOrEmpty(pmList.ToString().Trim()))
                            {
                                msg += "\n您还未挑选项目经理(总监)!";
                            }
                            if (flag)
                            {

                                // The mismatch text shows both the table value and the joined
                                // chosen names, and the same pair is written to the log.
                                msg += "\n您挑选的项目经理与" + tbName + "中填写不一致\r\n";
                                msg += tbName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmList;
                                TorveRex.Bizlogic.Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmList);

                            }

                        }
                    }
                }
                // All collected messages appear in one error dialog, so several bad rows are
                // reported together.
                if (!string.IsNullOrEmpty(msg))
                {
                    MsgBox.ShowError(msg);
                    return false;
                }
                return true;
            }
            else if (TBContext.DQInfo.ToLower() == "dqanji" || TBContext.DQInfo.ToLower() == "dqanjinew" || TBContext.DQInfo.ToLower() == "dqpingyang")
            {
                int netDownCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                int printCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");
                string msg = "";
                DataView dvt = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                string tbName = "开标一览表";
                if (dvt.Count > 0)
                {
                    if (dvt[0]["DisPlayType"].ToString() != "25")
                    {
                        tbName = "投标函";
                    }
                }
                // For these regions the label becomes 清单 when the region's opening-info
                // configuration gives any manager key a non-empty AtrrPath; the break stops at the
                // first such row.
                DataView kbDataView = TBContext.BasicDB.GetKaiBiaoInfo(TBContext.Area, TBContext.DQInfo, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, TBContext.ProjectFileInfo.CurrentProject.XMType);
                for (int i = 0; i < kbDataView.Count; i++)
                {
                    if (kbDataView.Table.Rows[i]["KeyName"].ToString() == "项目经理" || kbDataView.Table.Rows[i]["KeyName"].ToString() == "项目负责人" || kbDataView.Table.Rows[i]["KeyName"].ToString() == "项目总监")
                    {
                        if (!String.IsNullOrEmpty(kbDataView.Table.Rows[i]["AtrrPath"].ToString()))
                        {
                            tbName = "清单";
                            break;
                        }
                    }
                }
                //验证项目经理是否选择正确
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                    {
                        if (netDownCount > 0 && printCount > 0)
                        {
                            string pmList = "";
                            DataView pmDv = TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                            bool flag = true;
                            for (int j = 0; j < pmDv.Count; j++)
                            {
                                // In this branch names are concatenated with no separator. The
                                // value matches either when any single chosen name equals it or
                                // when the running concatenation does. With names A and B, "A"
                                // matches a single name at j = 0 and "AB" matches the
                                // concatenation at j = 1.
                                pmList += pmDv[j]["Pmname"].ToString();
                                if (pmDv[j]["Pmname"].ToString().Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                                {
                                    flag = false;
                                }
                                if (pmList.Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                                {
                                    flag = false;
                                }
                            }
                            if (pmDv != null && string.IsNullOrEmpty(pmList.ToString().Trim()))
                            {
                                msg += "\n您还未挑选项目经理(总监)!";
                            }
                            if (flag)
                            {

                                msg += "\n您挑选的项目经理与" + tbName + "中填写不一致\r\n";
                                msg += tbName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmList;
                                TorveRex.Bizlogic.Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmList);

                            }

                        }
                    }
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    MsgBox.ShowError(msg);
                    return false;
                }
                return true;
            }
            else if (TBContext.DQInfo.ToLower() == "dqlishui" || TBContext.DQInfo.ToLower() == "dqtaishun")
            {
                int netDownCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                int printCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");
                string msg = "";
                DataView dvt = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                string tbName = "开标一览表";
                if (dvt.Count > 0)
                {
                    if (dvt[0]["DisPlayType"].ToString() != "25")
                    {
                        // For Lishui and Taishun the label also depends on the template: LSFJSGWFB
                        // names the confirmation form itself instead of the tender letter.
                        if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "LSFJSGWFB")
                        {
                            tbName = "标书信息确认";
                        }
                        else
                        {
                            tbName = "投标函";
                        }
                    }
                }
                //验证项目经理是否选择正确
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                    {
                        if (netDownCount > 0 && printCount > 0)
                        {
                            string pmList = "";
                            DataView pmDv = TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                            bool flag = true;
                            for (int j = 0; j < pmDv.Count; j++)
                            {
                                pmList += pmDv[j]["Pmname"].ToString() + "，";
                                if (j == pmDv.Count - 1)
                                {
                                    pmList = pmList.Substring(0, pmList.Length - 1);
                                }
                                if (pmList.ToString().Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                                {
                                    flag = false;
                                }
                            }
                            if (pmDv != null && string.IsNullOrEmpty(pmList.ToString().Trim()))
                            {
                                msg += "\n您还未挑选项目经理(总监)!";
                            }
                            if (flag)
                            {

                                msg += "\n您挑选的项目经理与" + tbName + "中填写不一致\r\n";
                                msg += tbName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmList;
                                TorveRex.Bizlogic.Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmList);

                            }

                        }
                    }
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    MsgBox.ShowError(msg);
                    return false;
                }
                return true;
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "NoFanBenZJRA")
            {
                int netDownCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where CLBM='A1' and NetType in (0,1,2)");
                int printCount = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFileForm where DisPlayType in (23,5,6,7,14)");
                string msg = "";
                DataView dvt = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog,DisPlayType From TBFileForm Where FileLX = 1");
                string tbName = "开标一览表";
                if (dvt.Count > 0)
                {
                    if (dvt[0]["DisPlayType"].ToString() != "25")
                    {
                        // For this template a non-25 display type labels the source as 清单 rather
                        // than 投标函.
                        tbName = "清单";
                    }
                }

                //验证项目经理是否选择正确
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    if (KBYLB.Rows[i]["Key"].ToString() == "项目经理" || KBYLB.Rows[i]["Key"].ToString() == "项目负责人" || KBYLB.Rows[i]["Key"].ToString() == "项目总监")
                    {
                        if (netDownCount > 0 && printCount > 0)
                        {
                            string pmList = "";
                            DataView pmDv = TBContext.ProjectFileInfo.ExecuteDataView("select Pmname from QyPMList where IsNode=0 and IsChoose=true");
                            bool flag = true;
                            for (int j = 0; j < pmDv.Count; j++)
                            {
                                pmList += pmDv[j]["Pmname"].ToString();
                                if (pmDv[j]["Pmname"].ToString().Trim().Equals(KBYLB.Rows[i]["value"].ToString().Trim()))
                                {
                                    flag = false;
                                }
                            }
                            if (pmDv != null && string.IsNullOrEmpty(pmList.ToString().Trim()))
                            {
                                msg += "\n您还未挑选项目经理(总监)!";
                            }
                            if (flag)
                            {

                                msg += "\n您挑选的项目经理与" + tbName + "中填写不一致\r\n";
                                msg += tbName + "：" + KBYLB.Rows[i]["value"].ToString() + "\r\n挑选项：" + pmList;
                                TorveRex.Bizlogic.Golobal.Log.Info("唱标项：" + KBYLB.Rows[i]["value"].ToString() + "挑选项：" + pmList);
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    MsgBox.ShowError(msg);
                    return false;
                }
                return true;
            }
            else
            {
                // Every other region and template uses the base form's check.
                return base.CompareXMJL();
            }
        }
        #endregion

        #region 与清单表中数据验证

        //比较清单与投标信息登记
        public bool CompareQDTouBiaoXx()
        {
            // Compares the confirmation table with the TouBiaoXx node of the latest list file:
            // price for every XMType "1" project, manager too, and duration, quality and deposit
            // unless the template is CXXZXEFB. The table values are gathered first, then the list
            // bytes are written to the template tmp folder and loaded as XML.
            if (TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "2" || TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "3")
            {
                //货物包不存在清单
                return true;
            }
            DataRow[] Row;
            object tbh_Tbzj = 0;
            string tbh_Tbzj_Ext = "";
            // The price comes from the 投标总价 row, falling back to 投标报价; only the fallback row
            // supplies the keyExt unit text at this point.
            Row = KBYLB.Select("key='投标总价'");
            if (Row.Length == 0)
            {
                Row = KBYLB.Select("key='投标报价'");
                if (Row.Length != 0)
                {
                    tbh_Tbzj_Ext = Row[0]["keyExt"].ToString();
                }
            }
            // If neither price row exists, tbh_Tbzj stays 0 and later compares as 0.
            if (Row.Length != 0)
            {
                tbh_Tbzj = Row[0]["value"];
            }
            try
            {
                tbh_Tbzj = System.Convert.ToDouble(tbh_Tbzj.ToString());
            }
            catch (System.Exception ex)
            {
                MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
                return false;
            }


            double tbh_Tbzj_L = 0;
            double.TryParse(tbh_Tbzj.ToString(), out tbh_Tbzj_L);
            string tbh_xmjl = null;
            // The first row with any of the three manager keys is used; tbh_xmjl stays null when
            // there is none.
            Row = KBYLB.Select("key='项目经理' or key='项目负责人' or key='项目总监'");
            if (Row.Length != 0)
            {
                tbh_xmjl = Row[0]["value"].ToString();
            }
            object tbh_bzjBj = 0;
            double tbh_bzjBj_L = 0;
            object tbh_Gq_LX = 0;
            string tbh_zlcn_LX = null;

            // Template CXXZXEFB neither reads nor later compares duration, quality and deposit.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CXXZXEFB")
            {


                Row = KBYLB.Select("key='质量目标'");
                if (Row.Length != 0)
                {
                    tbh_zlcn_LX = Row[0]["value"].ToString();
                }
                Row = KBYLB.Select("key='工期'");
                // The 工期 and 投标保证金 rows are indexed without a length check, so a missing row
                // raises an exception out of this method, outside the try below.
                tbh_Gq_LX = Row[0]["value"];
                Row = KBYLB.Select("key='投标保证金'");
                // tbh_Tbzj_Ext now holds the deposit row's keyExt, and this is the unit text
                // printed after both the price and the deposit amounts in the warnings.
                tbh_Tbzj_Ext = Row[0]["keyExt"].ToString();
                tbh_bzjBj = Row[0]["value"];


                try
                {
                    tbh_bzjBj = System.Convert.ToDouble(tbh_bzjBj.ToString());
                }
                catch (System.Exception ex)
                {
                    MsgBox.ShowInformation("报价不是数字类型,请返回修改！");
                    return false;
                }
                double.TryParse(tbh_bzjBj.ToString(), out tbh_bzjBj_L);

            }
            try
            {
                string fileName = "";
                // The list is taken at the highest ZBDYTimes value. A null result means no file of
                // type 330 exists, and the check passes.
                int ZbdyTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                byte[] Msg = TBContext.ProjectFileInfo.GetFileByFileType("330", out fileName, ZbdyTimes);
                if (Msg == null)
                {
                    return true;
                }
                // The file goes to the template's tmp folder under its stored name; any earlier
                // copy with that name is removed first.
                string TempFilePath = TBContext.GetTemplatePath() + "\\tmp";
                if (File.Exists(TempFilePath + "\\" + fileName))
                {
                    File.Delete(TempFilePath + "\\" + fileName);
                }
                File.WriteAllBytes(TempFilePath + "\\" + fileName, Msg);
                //以下开始比较清单中的内容和投标函
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                object cdbzj_tbzj = 0;
                object cdbzj_gq = null;
                object cdbzj_xmjl = null;
                double cdbzj_tbzj_L = 0;
                double cdbzj_bzj_L = 0;

                doc.Load(TempFilePath + "\\" + fileName);
                // Only XMType "1" is compared; any other type falls through to the final return
                // true.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    System.Xml.XmlNode xnd = doc.SelectSingleNode("/JingJiBiao/TouBiaoXx");
                    // A list without /JingJiBiao/TouBiaoXx fails without showing a message.
                    if (xnd == null)
                    {
                        return false;
                    }
                    if (xnd.Attributes["Tbzj"] != null)
                    {
                        // An unparsable Tbzj attribute leaves 0. The test is exact inequality, so
                        // 100.00 against 100.001 is reported as different.
                        double.TryParse(xnd.Attributes["Tbzj"].Value.ToString(), out cdbzj_tbzj_L);
                        if (Math.Abs(tbh_Tbzj_L - cdbzj_tbzj_L) != 0)
                        {
                            string tmp = "";
                            tmp = "";
                            // Both amounts are padded to the longer "0.00" width so they
                            // right-align. With a table price of 1234.5 ("1234.50", 7 characters)
                            // and a list price of 99 ("99.00", 5 characters), s1 is 7 and the list
                            // line gets two leading spaces. The heading and footer are then padded
                            // by about a quarter of the message length, and negative counts give
                            // no padding.
                            int s1 = Math.Max(tbh_Tbzj_L.ToString("0.00").Length, cdbzj_tbzj_L.ToString("0.00").Length);
                            tmp += "投标函报价为：" + fillempty(s1 - tbh_Tbzj_L.ToString("0.00").Length) + tbh_Tbzj_L.ToString("0.00") + " " + tbh_Tbzj_Ext + "\r\n";
                            tmp += "清单中报价为：" + fillempty(s1 - cdbzj_tbzj_L.ToString("0.00").Length) + cdbzj_tbzj_L.ToString("0.00") + " " + tbh_Tbzj_Ext;
                            int s2 = (tmp.Length / 2);
                            tmp = fillempty(((s2 - 9) / 2)) + "报价不一致！！！" + "\r\n\r\n" + tmp;
                            tmp = tmp + "\r\n\r\n" + fillempty((s2 - 1 - 8) / 2) + "请修改后重新生成！";
                            MsgBox.ShowWarning(tmp);
                            return false;

                        }
                    }
                    else
                    {
                        MsgBox.ShowInformation("清单中无报价！");
                        return false;
                    }
                    if (xnd.Attributes["Xmjl"] != null)
                    {
                        cdbzj_xmjl = xnd.Attributes["Xmjl"].Value;
                        // string.Equals(object) is true only for a string with the same
                        // characters, so a null tbh_xmjl (no manager row) or any spacing
                        // difference is a mismatch.
                        if (!cdbzj_xmjl.Equals(tbh_xmjl))
                        {
                            MsgBox.ShowInformation("投标函中项目经理与清单中不一致！" + "\r\n" + "投标函：" + tbh_xmjl + "\r\n" + "清单：" + cdbzj_xmjl);
                            return false;
                        }
                    }
                    else
                    {
                        MsgBox.ShowInformation("清单中无项目经理！");
                        return false;
                    }

                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CXXZXEFB")
                    {

                        if (xnd.Attributes["Gq"] != null)
                        {
                            cdbzj_gq = xnd.Attributes["Gq"].Value;
                            // The attribute string is compared against the raw cell object, so it
                            // matches only when the cell holds a string with identical text.
                            if (!cdbzj_gq.Equals(tbh_Gq_LX))
                            {
                                MsgBox.ShowInformation("投标函中工期与清单中不一致！" + "\r\n" + "投标函：" + tbh_Gq_LX + "\r\n" + "清单：" + cdbzj_gq);
                                return false;
                            }
                        }
                        else
                        {
                            MsgBox.ShowInformation("清单中无工期！");
                            return false;
                        }

                        if (xnd.Attributes["Zlcn"] != null)
                        {
                            // cdbzj_xmjl is reused here to hold the Zlcn quality attribute.
                            cdbzj_xmjl = xnd.Attributes["Zlcn"].Value;
                            if (!cdbzj_xmjl.Equals(tbh_zlcn_LX))
                            {
                                MsgBox.ShowInformation("投标函中质量目标与清单中不一致！" + "\r\n" + "投标函：" + tbh_zlcn_LX + "\r\n" + "清单：" + cdbzj_xmjl);
                                return false;
                            }
                        }
                        else
                        {
                            MsgBox.ShowInformation("清单中无质量目标！");
                            return false;
                        }

                        if (xnd.Attributes["Bzj"] != null)
                        {
                            double.TryParse(xnd.Attributes["Bzj"].Value.ToString(), out cdbzj_bzj_L);
                            // The deposit uses the same exact comparison and aligned layout as the
                            // price above.
                            if (Math.Abs(tbh_bzjBj_L - cdbzj_bzj_L) != 0)
                            {
                                string tmp = "";
                                tmp = "";
                                int s1 = Math.Max(tbh_bzjBj_L.ToString("0.00").Length, cdbzj_bzj_L.ToString("0.00").Length);
                                tmp += "投标函保证金为：" + fillempty(s1 - tbh_bzjBj_L.ToString("0.00").Length) + tbh_bzjBj_L.ToString("0.00") + " " + tbh_Tbzj_Ext + "\r\n";
                                tmp += "清单中保证金为：" + fillempty(s1 - cdbzj_bzj_L.ToString("0.00").Length) + cdbzj_bzj_L.ToString("0.00") + " " + tbh_Tbzj_Ext;
                                int s2 = (tmp.Length / 2);
                                tmp = fillempty(((s2 - 9) / 2)) + "保证金不一致！！！" + "\r\n\r\n" + tmp;
                                tmp = tmp + "\r\n\r\n" + fillempty((s2 - 1 - 8) / 2) + "请修改后重新生成！";
                                MsgBox.ShowWarning(tmp);
                                return false;
                            }
                        }
                        else
                        {
                            MsgBox.ShowInformation("清单中无投标保证金！");
                            return false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while extracting, writing or parsing the list is logged with its
                // exception, and the check fails without a dialog.
                TorveRex.Bizlogic.Golobal.Log.Error("清单信息读取失败", ex);
                return false;
            }

            return true;
        }
        #endregion

        #region 投标总价和保证金的比较
        /// <summary>
        /// Compares the price in the tender letter's Ept_小写报价 field with the Ept_Bzj field of the
        /// form named 投标总价. Both are read through webBrowser1, so the letter value must be parsed
        /// before the browser is pointed at the second file.
        /// </summary>
        private bool CompareBJ()
        {
            string tbh_Tbzj = "";
            string bzj_Tbzj = "";
            double tbh_Tbzj_L = 0;
            double bzj_Tbzj_L = 0;
            //以下开始读取投标函中的投标总价
            System.Data.DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
            if (dv.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("未找到投标函！");
                return false;//未找到投标函
            }
            string path = TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
            if (!String.IsNullOrEmpty(path))
            {
                TBContext.CopyTempCtyle();
                new WebBrowser();
                webBrowser1.Url = new System.Uri(path);
                while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                {
                    System.Threading.Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            if (webBrowser1.Document != null)
            {
                tbh_Tbzj = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_小写报价");
            }
            if (!string.IsNullOrEmpty(tbh_Tbzj))
            {
                // A non-numeric letter price stops the check with a dialog instead of throwing.
                if (!double.TryParse(tbh_Tbzj, out tbh_Tbzj_L))
                {
                    System.Windows.Forms.MessageBox.Show("报价不是数字类型,请返回修改！");
                    return false;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请填写投标函中的报价！");
                return false;
            }

            //以下开始读取投标总价文件中的投标总价
            System.Data.DataView dv1 = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileName = '投标总价'");
            if (dv1.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("未找到投标总价！");
                return false;
            }
            string path1 = TBContext.ProjectFileInfo.GetFile(dv1[0][0].ToString(), dv1[0][1].ToString(), true);
            if (!String.IsNullOrEmpty(path1))
            {
                TBContext.CopyTempCtyle();
                new WebBrowser();
                webBrowser1.Url = new System.Uri(path1);
                while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                {
                    System.Threading.Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            if (webBrowser1.Document != null)
            {
                bzj_Tbzj = ComFunction.GetHtmlValue(webBrowser1.Document, "Ept_Bzj");
            }
            if (!string.IsNullOrEmpty(bzj_Tbzj))
            {
                bzj_Tbzj_L = System.Convert.ToDouble(bzj_Tbzj);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请填写投标总价中的报价！");
                return false;
            }

            // CompareTo tests exact equality of the two doubles; no rounding is applied.
            if (tbh_Tbzj_L.CompareTo(bzj_Tbzj_L) != 0)
            {
                string tmp = "";
                // The "0,000.00" pattern groups thousands and forces at least four integer digits.
                // For example, 1234567.5 becomes "1,234,567.50" and 12.3 becomes "0,012.30".
                tbh_Tbzj = tbh_Tbzj_L.ToString("0,000.00");
                bzj_Tbzj = bzj_Tbzj_L.ToString("0,000.00");
                // Both strings are padded to the longer length so the amounts line up in the
                // warning.
                int i = Math.Max(tbh_Tbzj.Length, bzj_Tbzj.Length);
                tmp += "投标函保证金为：" + fillempty(i - tbh_Tbzj.Length) + tbh_Tbzj + " 元\r\n";
                tmp += "清单中保证金为：" + fillempty(i - bzj_Tbzj.Length) + bzj_Tbzj + " 元\r\n";
                tmp += "投标函中和投标总价中的投标总价不一致！！！\r\n";
                tmp += "请修改后重新生成！！！";
                MsgBox.ShowWarning(tmp);
                return false;
            }
            return true;
        }
        #endregion

        #region 验证开标一览表的报价和分项报价表中的组价是否一致
        /// <summary>
        /// Checks that the price in the sys_tbfxbjb field of the form named 开标一览表 equals the sum of
        /// every TBTotal in EconHWQingDanCS. The sum is rounded before comparing.
        /// </summary>
        private bool CheckFxbjb()
        {
            double tbzj = 0;
            string tbzj_s = null;
            //以下开始读取开标一览表中的投标总价
            System.Data.DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileName = '开标一览表'");
            if (dv.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("未找到开标一览表！");
                return false;
            }
            string path = TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
            if (!String.IsNullOrEmpty(path))
            {
                TBContext.CopyTempCtyle();
                new WebBrowser();
                webBrowser1.Url = new System.Uri(path);
                while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                {
                    System.Threading.Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            if (webBrowser1.Document != null)
            {
                tbzj_s = ComFunction.GetHtmlValue(webBrowser1.Document, "sys_tbfxbjb");
            }
            if (!string.IsNullOrEmpty(tbzj_s))
            {
                if (!double.TryParse(tbzj_s, out tbzj))
                {
                    System.Windows.Forms.MessageBox.Show("报价不是数字类型,请返回修改！");
                    return false;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请填写开标一览表中的报价！");
                return false;
            }
            double tbzj_1 = 0;
            DataView dvf = TBContext.ProjectFileInfo.ExecuteDataView("select TBTotal from EconHWQingDanCS");
            for (int i = 0; i < dvf.Count; i++)
            {
                double tmpTB = 0;
                // A TBTotal that does not parse, including an empty cell, adds 0 to the sum.
                double.TryParse(dvf[i]["TBTotal"].ToString(), out tmpTB);
                tbzj_1 += tmpTB;
            }

            // Formatting with {0:F} and parsing back rounds the sum to the current culture's
            // default decimal count. This removes floating error from summing, so 0.1 + 0.2
            // (0.30000000000000004) becomes 0.3 when that count is two.
            double tbzj_2 = double.Parse(String.Format("{0:F}", tbzj_1));
            //比较开标一览表和分项报价的总价是否一致
            if (!tbzj.Equals(tbzj_2))
            {
                System.Windows.Forms.MessageBox.Show("投标分项报价表中总价和开标一览表中报价不一致，请返回修改！" + "\r\n" + "投标分项报价表：" + tbzj_2 + "\r\n" + "开标一览表：" + tbzj);
                return false;
            }
            return true;
        }
        #endregion

        #region 读取键值对
        /// <summary>
        /// Returns the pairs of confirmation-table key and tender-letter HTML field id for the
        /// current region and template. Combinations not listed here, including region "00" with
        /// other template codes, use the base map.
        /// </summary>
        protected override Dictionary<string, string> GetDictionary()
        {
            if (TBContext.DQInfo.ToLower() == "dqyueqing" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YQSFJSZGCSG")
            {
                return new Dictionary<string, string>
                 {
                    {"单位名称","sys_TBDW"},
                    {"投标总价","Ept_Tbzj" },
                    {"投标保证金","Ept_Bzj"},
                    {"工期","Ept_Gq"},
                    {"项目经理","Ept_Xmjl"},
                    {"质量承诺","Ept_Zlcn"}
                };
            }
            // Anji and Anji-new are matched case-sensitively here, unlike the lower-cased checks
            // for other regions.
            if (TBContext.DQInfo.Equals("DQAnJi") || TBContext.DQInfo.Equals("DQAnJiNew"))
            {
                Dictionary<string, string> temp = new Dictionary<string, string>();
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZSGFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZSLFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ANBZSHFB（S）" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJBZXEFB")
                {

                    temp.Add("单位名称", "sys_TBDW");
                    temp.Add("投标总价", "Ept_Tbzj");
                    temp.Add("工期", "Ept_Gq");
                    temp.Add("质量承诺", "Ept_Zlcn");

                }
                else
                {
                    temp.Add("单位名称", "sys_TBDW");
                    temp.Add("投标总价", "BJ_XX");
                    // Only template AJSLFB adds the deposit pair in this branch.
                    if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "AJSLFB")
                    {
                        temp.Add("投标保证金", "投标小写");
                    }
                    temp.Add("工期", "Ept_工期");
                    temp.Add("质量承诺", "BZ");
                }
                return temp;
            }
            else if (TBContext.DQInfo.ToLower() == "dqzhuji" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "BZBNOFANBENGC")
            {
                return new Dictionary<string, string>
                 {
                    {"项目负责人","Ept_Xmjl" },
                    {"工期","Ept_Gq"},
                    {"质量要求","Ept_Zlcn"}
                };
            }
            else if (TBContext.DQInfo.Equals("00"))
            {
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("RASSLGCSGFB") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("RASGLGCSGFB"))
                {
                    return new Dictionary<string, string>
                 {
                    {"投标总价","Ept_Tbzj"},
                    {"投标保证金","Ept_Bzj"},
                    {"项目负责人","Ept_Xmjl" },
                    {"工期","Ept_Gq"},
                    {"质量等级","Ept_Zlcn"}
                };
                }

            }
            else if (TBContext.DQInfo.ToLower() == "dqsydaza")
            {
                // For ZSFJSZJL three price keys point to the same Ept_Tbzj field, so whichever
                // price key the table uses finds the same value.
                Dictionary<string, string> d = new Dictionary<string, string>();
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZSFJSZJL")
                {
                    d.Add("单位名称", "sys_TBDW");
                    d.Add("投标总价", "Ept_Tbzj");
                    d.Add("投标报价", "Ept_Tbzj");
                    d.Add("投标总报价", "Ept_Tbzj");
                    d.Add("监理服务期", "Ept_Gq");
                    d.Add("项目总监", "Ept_Xmjl");
                    return d;
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZSSS_XESG")
                {
                    d.Add("工期", "Ept_Gq");
                    return d;
                }
                else
                {
                    d.Add("投标总价", "Ept_Tbzj");
                    return d;
                }
            }
            return base.GetDictionary(); ;
        }
        #endregion

        #region 验证投标信息一览表是否填写、投标保证金

        /// <summary>
        /// Every Value in TBYiLanBiao must be non-empty. A database null turns into "" through
        /// ToString and also fails, while an empty table passes. The first empty value stops the
        /// check with a dialog.
        /// </summary>
        private bool CheckTBYLB()//验证投标信息一览表是否填写
        {
            DataView dvr = TBContext.ProjectFileInfo.ExecuteDataView("select Value from TBYiLanBiao");
            foreach (DataRowView d in dvr)
            {
                if (string.IsNullOrEmpty(d["Value"].ToString()))
                {
                    MessageBox.Show("投标信息一览表中信息未填写完整，请返回填写。");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Loads the tender letter into webBrowser1 and returns one field. When sField is given, it
        /// returns the two fields joined with a dot, so "1234" and "50" give "1234.50". With no
        /// letter it shows a dialog and throws, so callers must catch the exception. If the browser
        /// has no document, it returns "".
        /// </summary>
        private string GetTenderValue(string field, string sField = "")
        {
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
            if (dv.Count == 0)
            {
                MessageBox.Show("未找到投标函");
                throw new Exception("未找到投标函");//未找到投标函
            }
            string path = TBContext.ProjectFileInfo.GetFile(dv[0][0].ToString(), dv[0][1].ToString(), true);
            if (!String.IsNullOrEmpty(path))
            {
                TBContext.CopyTempCtyle();
                new WebBrowser();
                webBrowser1.Url = new System.Uri(path);
                while (webBrowser1.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete)
                {
                    System.Threading.Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            if (webBrowser1.Document != null)
            {
                if (String.IsNullOrEmpty(sField))
                {
                    return ComFunction.GetHtmlValue(webBrowser1.Document, field);
                }
                else
                {
                    return ComFunction.GetHtmlValue(webBrowser1.Document, field) + "." + ComFunction.GetHtmlValue(webBrowser1.Document, sField);
                }
            }
            return "";
        }
        #endregion

    }
}
