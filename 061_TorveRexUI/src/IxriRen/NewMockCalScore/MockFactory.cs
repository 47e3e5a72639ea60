/*
 * Maps formula strings to fresh benchmark and deduction objects, and holds a fixed catalog of
 * areas, each with evaluation methods listing the benchmark and deduction objects it offers. The
 * lookup helpers flatten that catalog by method code and return the first match's name or sets, or
 * null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 评标办法工厂（以评标办法编码区分：评标办法（评标编码）«-基准价方法、扣分方法
    /// </summary>
    public class MockFactory
    {
        /// <summary>
        /// 基准价类型简要
        /// </summary>
        /// <param name="strGS">公式代码</param>
        /// <returns></returns>
        public static BaseReference CreateReference(string strGS)
        {
            // Cases are exact string matches against Formula values such as
            // "avg3_jsnew([num1],[num2])", brackets included, so a changed Formula must be changed
            // here too. Every call builds a new object with unset parameters, and an unknown
            // string returns null.
            switch (strGS)
            {
                case "czjzz1":
                    return new Cal_czjzz1();
                case "least":
                    return new Cal_least();
                case "avg4_SQ":
                    return new Cal_avg4_SQ();
                case "avg3_jsnew([num1],[num2])":
                    return new Cal_avg3_jsnew();
                case "avg4_jsnew([num1],[num2],[K2])":
                    return new Cal_avg4_jsnew();
                case "avg3_js([num1],[num2])":
                    return new Cal_avg3_js();
                case "avg4_js([num1],[num2],[K2])":
                    return new Cal_avg4_js();
                case "avg1_nt([A1],[A2],[A3],[A4])":
                    return new Cal_avg1_nt();
                case "avg5_js([num1])":
                    return new Cal_avg5_js();
                case "avg_ABC":
                    return new Cal_avg_ABC();
                case "cd*[B1]%":
                    return new Cal_cd_HA();
                default:
                    return null;
            }
        }

        /// <summary>
        /// 扣分方法简要
        /// </summary>
        /// <param name="strGS"></param>
        /// <returns></returns>
        public static BaseDeduct CreateDeduct(string strGS)
        {
            // Only two deduction formulas are recognized. Anything else, including text with
            // different spacing, returns null.
            switch (strGS)
            {
                case "if2([A1],[A2])":
                    return new DeductCal_if2();
                case "if([A1],[A2])":
                    return new DeductCal_if();
                default:
                    return null;
            }
        }


        /// <summary>
        /// The catalog is built once as a static set, so the benchmark and deduction objects inside
        /// are single instances shared by every caller that reads it, and parameter values set on
        /// them persist between uses.
        /// </summary>
        public static HashSet<AreaInfo> AllAreas { get; } = new HashSet<AreaInfo>()
        {
            new AreaInfo()
            {
                AreaName = "常州市工程交易系统",
                AreaCode = "DQChangZhouXin",
                PBBFList = new HashSet<PBBFInfo>()
                {
                     new PBBFInfo()
                     {
                          // The same classes appear under several methods, but each entry
                          // constructs its own instances, so parameters set for one method do not
                          // reach another.
                          PBBFName = "施工合理低价法_2021",
                          PBBFCode = "SGHLDJF_2021[JS]",
                          ReferenceList = new HashSet<BaseReference>(){ new Cal_czjzz1(), new Cal_least(), new Cal_avg4_SQ(), new Cal_avg3_jsnew(), new Cal_avg4_jsnew(), },
                          DeductList = new HashSet<BaseDeduct>(){ new DeductCal_if(), new DeductCal_if2() }
                     },
                }
            },
            new AreaInfo()
            {
                AreaName = "南通市公共资源电子交易平台",
                AreaCode = "DQNanTongGGZY",
                PBBFList = new HashSet<PBBFInfo>()
                {
                    new PBBFInfo()
                    {
                        PBBFName = "南通施工价格单因素评标办法",
                        PBBFCode = "NTSGDYS",
                        ReferenceList = new HashSet<BaseReference>(){  new Cal_least(), new Cal_avg3_js(), new Cal_avg4_js(), new Cal_avg1_nt()},
                        DeductList = new HashSet<BaseDeduct>(){ new DeductCal_if(), new DeductCal_if2() }
                    }
                }
            },
            new AreaInfo()
            {
                AreaName = "淮安市公共资源电子交易系统",
                AreaCode = "DQHuaiAnGGZYNew",
                PBBFList = new HashSet<PBBFInfo>()
                {
                     new PBBFInfo()
                     {
                        PBBFName = "合理低价法（智能辅助评标）",
                        PBBFCode = "HLDJFSSHW_ZNPB_HAGZYNew[JS]",
                        ReferenceList = new HashSet<BaseReference>(){  new Cal_least(), new Cal_avg3_js(), new Cal_avg4_js(), new Cal_avg5_js(), new Cal_avg_ABC(),new Cal_cd_HA()},
                        DeductList = new HashSet<BaseDeduct>(){ new DeductCal_if() }
                     }
                }
            }
        };

        /// <summary>
        /// 获取对应的评标办法 名称
        /// </summary>
        /// <param name="pbbfCode"></param>
        /// <returns></returns>
        public static string GetPBBFNameByCode(string pbbfCode)
        {
            // The search runs through every area's methods in catalog order and returns null when
            // no code matches. If two areas shared a code, the first one found would win.
            return AllAreas.SelectMany(area => area.PBBFList).Where(pbbf => pbbf.PBBFCode == pbbfCode).Select(pbbf => pbbf.PBBFName).FirstOrDefault();
        }

        /// <summary>
        /// 获取对应的区域 名称
        /// </summary>
        /// <param name="areaCode"></param>
        /// <returns></returns>
        public static string GetAreaNameByCode(string areaCode)
        {
            // Returns null for an unknown area code.
            return AllAreas.Where(area => area.AreaCode == areaCode).Select(area => area.AreaName).FirstOrDefault();
        }

        /// <summary>
        /// 获取对应的基准值计算方式
        /// </summary>
        /// <param name="pbbfCode"></param>
        /// <returns></returns>
        public static HashSet<BaseReference> GetReferenceListByCode(string pbbfCode)
        {
            // Returns the catalog's own set rather than a copy, so adding or removing entries
            // changes the catalog for all later lookups. An unmatched code gives null through the
            // null-conditional access.
            return AllAreas.SelectMany(area => area.PBBFList).Where(pbbf => pbbf.PBBFCode == pbbfCode).FirstOrDefault()?.ReferenceList;
        }

        /// <summary>
        /// 获取对应的扣分方式
        /// </summary>
        /// <param name="pbbfCode"></param>
        /// <returns></returns>
        public static HashSet<BaseDeduct> GetDeductListByCode(string pbbfCode)
        {
            // Runs the same search for the deduction set, with the same sharing and the same null
            // result.
            return AllAreas.SelectMany(area => area.PBBFList).Where(pbbf => pbbf.PBBFCode == pbbfCode).FirstOrDefault()?.DeductList;
        }
    }
}
