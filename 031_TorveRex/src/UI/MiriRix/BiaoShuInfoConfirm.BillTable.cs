/*
 * Builds the bill-field lookup used by the confirmation form. GetQDHashTable maps a display label
 * to a two-item array holding an XML node path and a field name. The choice depends on the region
 * string in TBContext.DQInfo and on the current project's XMType and BiaoDuanType, and in the AnJi
 * group also on UseZBTempCode. Three region groups are handled here; any other region uses the
 * base class table. Each call builds a new dictionary, so a caller that changes it does not affect
 * later calls.
 */
using System;
using System.Windows.Forms;
using AlvorioCommon;
using System.Collections.Generic;
using TorveRex.UI.GenBiaoShu;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using TorveRex.UI.DQAJDZ;

namespace TorveRex.UI.MiriRix
{
    /// <summary>
    /// 设置表书的基本信息.
    /// </summary>
    public partial class BiaoShuInfoConfirm : GenBiaoShu.BiaoShuInfoConfirm
    {
        /// <summary>
        /// Labels are dictionary keys, so each branch must add distinct labels, because
        /// Dictionary.Add throws on a duplicate. Under the bare "JingJiBiao" path the guarantee
        /// field is "Tbbzj"; under "JingJiBiao/TouBiaoXx" it is "Bzj".
        /// </summary>
        protected override Dictionary<string, string[]> GetQDHashTable()
        {
            // TBContext.DQInfo is a string compared with an enum member name, so
            // DQInfo.DQCangNan.ToString() gives "DQCangNan" and the match is case-sensitive.
            if (this.TBContext.DQInfo.Equals(DQInfo.DQCangNan.ToString()))
            {
                Dictionary<string, string[]> hashtableqd = new Dictionary<string, string[]>();
                // The XMType "3" and XMType "2" cases both need BiaoDuanType "1" and return a
                // single entry labelled "投标报价"; they differ only in node path. Example: XMType "2"
                // with BiaoDuanType "1" gives {"投标报价": ["JingJiBiao", "Tbzj"]}.
                if(this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    hashtableqd.Add("投标报价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    hashtableqd.Add("投标报价", new string[] { "JingJiBiao", "Tbzj" }); //投标总价
                }
                else
                {
                    // Every other CangNan combination, including any BiaoDuanType other than "1",
                    // gets seven labels, all read from "JingJiBiao/TouBiaoXx". Here the Zlcn field
                    // is labelled "质量要求"; other branches label it "质量承诺" or "工程质量".
                    hashtableqd.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                    hashtableqd.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" }); //工期
                    hashtableqd.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" }); //投标保证金
                    hashtableqd.Add("项目经理", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" }); //项目经理
                    hashtableqd.Add("质量要求", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" }); //质量要求
                    hashtableqd.Add("投标人名称", new string[] { "JingJiBiao/TouBiaoXx", "Tbr" });
                    hashtableqd.Add("预备金", new string[] { "JingJiBiao/TouBiaoXx", "Ybj" });
                }
                return hashtableqd;
            }
            else if (this.TBContext.DQInfo.Equals(DQInfo.DQAnJi.ToString()) || this.TBContext.DQInfo.Equals(DQInfo.DQAnJiNew.ToString()))
            {
                Dictionary<string, string[]> hashtableqd = new Dictionary<string, string[]>();
                // Every XMType test in this group also requires BiaoDuanType "1". With another
                // BiaoDuanType, or an XMType outside "1" to "3", no branch runs and an empty
                // dictionary is returned, not the base table.
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "1"
                    && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    // For XMType "1" the template code picks between two sets. One has four
                    // labels, with the bidder name read from "JingJiBiao" itself rather than
                    // TouBiaoXx. The other has only the total price.
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == ProjectPathHandle.AJBZXEFB)
                    {
                        hashtableqd.Add("单位名称", new string[] { "JingJiBiao", "Tbr" }); //投标人名称
                        hashtableqd.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                        hashtableqd.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" }); //工期
                        hashtableqd.Add("工程质量", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    }
                    else
                    {
                        hashtableqd.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                    }
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2"
                    && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {

                    // Example: XMType "2", BiaoDuanType "1" and UseZBTempCode equal to
                    // ProjectPathHandle.AJBZJTFB give four entries with the price labelled "投标报价".
                    // Any other template code maps the same four fields but labels the price
                    // "投标总价".
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == ProjectPathHandle.AJBZJTFB)
                    {
                        hashtableqd.Add("投标报价", new string[] { "JingJiBiao", "Tbzj" }); //投标报价
                        hashtableqd.Add("工期", new string[] { "JingJiBiao", "Gq" }); //工期
                        hashtableqd.Add("投标保证金", new string[] { "JingJiBiao", "Tbbzj" }); //投标保证金
                        hashtableqd.Add("项目经理", new string[] { "JingJiBiao", "Xmjl" }); //项目经理
                    }
                    else
                    {
                        hashtableqd.Add("投标总价", new string[] { "JingJiBiao", "Tbzj" }); //投标总价
                        hashtableqd.Add("工期", new string[] { "JingJiBiao", "Gq" }); //工期
                        hashtableqd.Add("项目经理", new string[] { "JingJiBiao", "Xmjl" }); //项目经理
                        hashtableqd.Add("投标保证金", new string[] { "JingJiBiao", "Tbbzj" }); //投标保证金
                    }
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3"
                    && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    // With template AJBZSLFB only the total price is mapped, under "投标总报价"; any
                    // other template code maps five fields.
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == ProjectPathHandle.AJBZSLFB)
                    {
                        hashtableqd.Add("投标总报价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                    }
                    else
                    {
                        hashtableqd.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                        hashtableqd.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" }); //工期
                        hashtableqd.Add("项目经理", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" }); //项目经理
                        hashtableqd.Add("质量承诺", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                        hashtableqd.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                    }
                }
                return hashtableqd;
            }
            else if (this.TBContext.DQInfo.Equals("00")
                || this.TBContext.DQInfo.Equals(DQInfo.DQRuiAn.ToString()))
            {
                Dictionary<string, string[]> hashtableqd = new Dictionary<string, string[]>();
                // Matches only the literal "00" or the DQRuiAn member name. XMType "3" with
                // BiaoDuanType "1" maps five fields, and the final else maps six, adding "预备金"
                // (field Ybj).
                if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "3" && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    hashtableqd.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                    hashtableqd.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" }); //工期
                    hashtableqd.Add("项目经理", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" }); //项目经理
                    hashtableqd.Add("质量承诺", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    hashtableqd.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" });
                }
                else if (this.TBContext.ProjectFileInfo.CurrentProject.XMType == "2" && this.TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                {
                    hashtableqd.Add("投标总价", new string[] { "JingJiBiao", "Tbzj" }); //投标总价
                    hashtableqd.Add("工期", new string[] { "JingJiBiao", "Gq" }); //工期
                    hashtableqd.Add("项目经理", new string[] { "JingJiBiao", "Xmjl" }); //项目经理
                    hashtableqd.Add("投标保证金", new string[] { "JingJiBiao", "Tbbzj" }); //投标保证金
                }
                else
                {
                    hashtableqd.Add("投标总价", new string[] { "JingJiBiao/TouBiaoXx", "Tbzj" }); //投标总价
                    hashtableqd.Add("工期", new string[] { "JingJiBiao/TouBiaoXx", "Gq" }); //工期
                    hashtableqd.Add("投标保证金", new string[] { "JingJiBiao/TouBiaoXx", "Bzj" }); //投标保证金
                    hashtableqd.Add("项目经理", new string[] { "JingJiBiao/TouBiaoXx", "Xmjl" }); //项目经理
                    hashtableqd.Add("质量承诺", new string[] { "JingJiBiao/TouBiaoXx", "Zlcn" });
                    hashtableqd.Add("预备金", new string[] { "JingJiBiao/TouBiaoXx", "Ybj" }); 
                }
                return hashtableqd;
            }
            else
                return base.GetQDHashTable();
        }

     
    }
}
