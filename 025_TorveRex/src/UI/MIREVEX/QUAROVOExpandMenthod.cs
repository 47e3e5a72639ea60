/*
 * Checks a bid's sub-section prices. For templates that CheckZDFB accepts, CheckBD loads the bid
 * letter file into a WebBrowser. It compares three price fields per sub-section with sums of
 * EconZiBiaoDuan rows and returns message text, empty when nothing applies or differs. GetBDCounts
 * counts the distinct group numbers in a template XML file, and GetNodeValue serves both methods
 * as the child lookup.
 */
using System;
using System.IO;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.DataStandards;
using TorveRex.Bizlogic.zbsRegulationNewZBSAndBec;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.ZiGeSM;

namespace TorveRex.UI.MIREVEX
{
    public class QUAROVOExpandMenthod
    {
        /// <summary>
        /// True for the two exact codes or any code containing "CRLZB"; the check is
        /// case-sensitive.
        /// </summary>
        public bool CheckZDFB(string UseZBTempCode)
        {
            if (UseZBTempCode.Equals("hrzdzgyswmbfb") || UseZBTempCode.Equals("szhrzdzlcgfb") || UseZBTempCode.Equals("CRLZBWJ001") || UseZBTempCode.Contains("CRLZB"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Counts distinct groupno values: groups 1, 1, 2 give 2. The file name is appended without
        /// a separator, so TemplateSavaPath must end with one. Any load or parse error is swallowed
        /// and returns the count so far, 0 for a missing file.
        /// </summary>
        public int GetBDCounts(string TemplateSavaPath)
        {
            List<string> strs = new List<string>();
            try
            {
                string filepath = TemplateSavaPath + "ZDXTBiaoDuanInfo\\ZDXTBiaoDuanInfo.xml";
                XmlDocument doc = new XmlDocument();
                doc.Load(filepath);

                foreach (XmlNode node in doc.SelectNodes("/xmlroot/BiaoDuanItemsList"))
                {
                    string no = GetNodeValue("groupno", node);
                    if (!strs.Contains(no))
                    {
                        strs.Add(no);
                    }
                }
            }
            catch (Exception)
            {

            }
            return strs.Count;
        }

        /// <summary>
        /// Returns the text of the first direct child with exactly this name, or "" when there is
        /// none; deeper descendants are not searched.
        /// </summary>
        public string GetNodeValue(string nodeName, XmlNode nodes)
        {
            foreach (XmlNode node in nodes.ChildNodes)
            {
                if (node.Name.Equals(nodeName))
                {
                    return node.InnerText;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns "" when the template does not qualify, when there are no sub-section rows, or
        /// when IsZGYS is 1. Otherwise returns one line per sub-section that has mismatched or
        /// half-filled prices, or a not-found message when no bid letter file exists.
        /// </summary>
        public string CheckBD(TBContext tBContext)
        {
            if (!CheckZDFB(tBContext.ProjectFileInfo.CurrentProject.UseZBTempCode))
            {
                return "";
            }
            if (tBContext.ProjectFileInfo.ExecuteToInt("select count(*) from  EconZiBiaoDuan ") < 1 || tBContext.ProjectFileInfo.CurrentProject.IsZGYS == 1)
            {
                return "";
            }

            DataView view = tBContext.ProjectFileInfo.ExecuteDataView("Select FileName,FileCatalog From TBFileForm Where FileLX = 1");
            string flie = "";
            if (view.Count > 0)
            {
                // Only the first FileLX = 1 form is used; with none, flie stays "" and File.Exists
                // fails.
                flie = tBContext.ProjectFileInfo.GetFile(view[0][0].ToString(), view[0][1].ToString(),true);
            }

            if (!File.Exists(flie))
            {
                return "投标函未找到，无法校验标段报价！";
            }
            WebBrowser web = new WebBrowser();
            web.Url = new Uri(flie);
            // Pumps messages until the page finishes loading, so the method blocks the caller and
            // needs a UI thread.
            while (web.ReadyState != WebBrowserReadyState.Complete)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            string reslult_str = "";
            DataView dv_group = tBContext.ProjectFileInfo.ExecuteDataView("Select distinct(ZiBiaoDuanNo) From EconZiBiaoDuan");

            // Sub-sections are numbered from 1 in query order, and that number is the suffix of
            // the HTML field ids, such as Ept_TaxBJ1.
            int index = 1;
            foreach (DataRowView drv in dv_group)
            {
                // The whole table is reloaded each pass and narrowed with RowFilter to the current
                // ZiBiaoDuanNo.
                DataView dv = tBContext.ProjectFileInfo.ExecuteDataView("Select * From EconZiBiaoDuan");
                dv.RowFilter = "ZiBiaoDuanNo='" + drv["ZiBiaoDuanNo"].ToString() + "'";

                string zsb_totalPrice = "Ept_TaxBJ" + index;
                string zsb_Unit = "Ept_NoTaxBJ" + index;
                string zsb_Tax = "Ept_Tax" + index;
                string zsb_ScotTax = "Ept_ScotTax" + index;

                string StrzsbTotalPrice = ComFunction.GetHtmlValue(web.Document, zsb_totalPrice);
                string StrzsbUnit = ComFunction.GetHtmlValue(web.Document, zsb_Unit);
                string StrzsbTax = ComFunction.GetHtmlValue(web.Document, zsb_Tax);
                string StrzsbScotTax = ComFunction.GetHtmlValue(web.Document, zsb_ScotTax);

                decimal SumBDTotalPrice = 0;
                decimal SumBDUnit = 0;
                decimal SumBDTax = 0;

                // Blank cells are skipped, but a non-numeric cell makes decimal.Parse throw out of
                // CheckBD, since this loop is outside the try blocks.
                foreach (DataRowView row in dv)
                {
                    if (!string.IsNullOrEmpty(row["TotalPrice"].ToString()))
                        SumBDTotalPrice += decimal.Parse(row["TotalPrice"].ToString());
                    if (!string.IsNullOrEmpty(row["Unit"].ToString()))
                        SumBDUnit += decimal.Parse(row["Unit"].ToString());
                    if (!string.IsNullOrEmpty(row["Summation"].ToString()))
                        SumBDTax += decimal.Parse(row["Summation"].ToString());
                }
                string no = "";
                int j = 0;
                string no2 = "";
                try
                {
                    // Values that are present on both sides are compared; text that cannot be
                    // parsed counts as a mismatch. A value present on only one side adds to j;
                    // blank HTML with a zero sum passes.
                    if (!string.IsNullOrEmpty(StrzsbTotalPrice) && SumBDTotalPrice != 0)
                    {
                        if (decimal.Parse(StrzsbTotalPrice) != SumBDTotalPrice)
                        {
                            no += "含税总价,";
                        }
                    }
                    else if (string.IsNullOrEmpty(StrzsbTotalPrice) && SumBDTotalPrice != 0)
                    {
                        j++;
                        no2 += "含税总价,";
                    }
                    else if (!string.IsNullOrEmpty(StrzsbTotalPrice) && SumBDTotalPrice == 0)
                    {
                        j++;
                        no2 += "含税总价,";
                    }


                }
                catch (Exception)
                {
                    no += "含税总价,";
                }
                try
                {
                    if (!string.IsNullOrEmpty(StrzsbUnit) && SumBDUnit != 0)
                    {
                        if (decimal.Parse(StrzsbUnit) != SumBDUnit)
                        {
                            no += "不含税总价,";
                        }

                    }
                    else if (string.IsNullOrEmpty(StrzsbUnit) && SumBDUnit != 0)
                    {
                        j++;
                        no2 += "不含税总价,";
                    }
                    else if (!string.IsNullOrEmpty(StrzsbUnit) && SumBDUnit == 0)
                    {
                        j++;
                        no2 += "不含税总价,";
                    }

                }
                catch (Exception)
                {
                    no += "不含税总价,";
                }
                try
                {
                    if (!string.IsNullOrEmpty(StrzsbScotTax) && SumBDTax != 0)
                    {
                        if (decimal.Parse(StrzsbScotTax) != SumBDTax)
                        {
                            no += "税金";
                        }
                    }
                    else if (string.IsNullOrEmpty(StrzsbScotTax) && SumBDTax != 0)
                    {
                        j++;
                        no2 += "税金,";
                    }
                    else if (!string.IsNullOrEmpty(StrzsbScotTax) && SumBDTax == 0)
                    {
                        j++;
                        no2 += "税金,";
                    }

                }
                catch (Exception)
                {
                    no += "税金";
                }
                if (!string.IsNullOrEmpty(no))
                {
                    reslult_str += "标段" + index + "：" + "投标函中" + no + "和标段明细中不一致\r\n";
                }
                // j counts fields filled on one side only. With 1 or 2 such fields a line is
                // reported; with all 3 nothing is added for them. Example: the HTML net total is
                // blank but the Unit sum is 90, while the other two fields agree, giving j = 1.
                if (j > 0 && j < 3)
                {
                    reslult_str += "标段" + index + "：" + no2 + "内容未填写\r\n";
                }
                index++;
            }

            return reslult_str;
        }
    }
}
