/*
 * Validates a loaded project (XmData) against a rule file found in a configuration folder and
 * returns every problem found as one multi-line text. Check reads the rule XML and walks each
 * rule-type element and each field rule under it. It picks the matching slice of project data by
 * the type element's name and hands that slice to CheckExeMethod, which runs the duplicate,
 * length, decimal-place and regex checks. Rule types that name a method instead are dispatched by
 * reflection to CheckDataEx, CheckDataExOther or Handle.tp_extend. Messages collect in six
 * builders that are reset at the start of each Check call and joined at the end, so output is
 * grouped by kind of check rather than by rule order.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using Alvorio.ImportDB;

namespace Alvorio.Import
{

    /// <summary>
    /// Holds per-run message buffers. Callers get an instance from GetInstance and call Check.
    /// Check must run before any private check method, because Check is what creates the buffers
    /// they append to.
    /// </summary>
    public class CheckDataBase
    {
        #region Construct
        /// <summary>
        /// Six message buffers, one per category: strMandatory for repeated values, strMinLength,
        /// strLength, strDecimalDigits, strPattern, and strOther for the text returned by
        /// reflection-invoked methods. They stay null until Check assigns them.
        /// </summary>
        private StringBuilder strMandatory;
        private StringBuilder strMinLength;
        private StringBuilder strLength;
        private StringBuilder strDecimalDigits;
        private StringBuilder strPattern;
        private StringBuilder strOther;
        #endregion

        #region  Factory Method For Static Class
        /// <summary>
        /// 实例
        /// </summary>
        public static CheckDataBase GetInstance()
        {
            // A new object is returned on every call, so each caller gets its own set of buffers.
            return new CheckDataBase();
        }
        #endregion
        /// <summary>
        /// 填报验证
        /// </summary>
        public string Check( XmData tbXm, string folder_config, string ztbLb)
        {
            // The buffers are recreated here, so messages from an earlier Check on the same
            // instance don't carry over into this result.
            strMandatory = new StringBuilder();
            strMinLength = new StringBuilder();
            strLength = new StringBuilder();
            strDecimalDigits = new StringBuilder();
            strPattern = new StringBuilder();
            strOther = new StringBuilder();

            // This object is built before the rule file is looked up. It is used only by the
            // branch that invokes parameterless CheckDataEx methods by name.
            CheckDataEx other = new CheckDataEx(tbXm, folder_config);
            // GetFileName resolves the rule file inside folder_config. A null result means there
            // is no rule file, and the method then returns a fixed message instead of any check
            // result.
            string checkXmlFile = EncryptHelper.GetFileName(folder_config, Messages.StringTable.GetString(1856));
            if (checkXmlFile == null)
            {
                return Messages.StringTable.GetString(1882);
            }
            // The stream from GetXmlStream is loaded into an XmlDocument. A malformed document
            // makes Load throw here, and no messages are returned.
            MemoryStream fileCheck = EncryptHelper.GetXmlStream(checkXmlFile);
            XmlDocument docCheck = new XmlDocument();
            docCheck.Load(fileCheck);
            // If the root path selects nothing, the whole walk is skipped and Check returns an
            // empty string, the same result as a project with no problems.
            XmlElement elementCheck = (XmlElement)docCheck.SelectSingleNode(Messages.StringTable.GetString(76));
            if (elementCheck != null)
            {
                #region TbType
                // The walk has two levels: each element child of the root is a rule type, and each
                // element child of a type is one field rule. The NodeType tests filter out text,
                // whitespace and comment nodes at both levels.
                foreach (XmlNode nodeCheckType in elementCheck.ChildNodes)
                {
                    if (nodeCheckType.NodeType == XmlNodeType.Element)
                    {
                        foreach (XmlNode nodeCheckField in nodeCheckType.ChildNodes)
                        {
                            if (nodeCheckField.NodeType == XmlNodeType.Element)
                            {
                                XmlElement elmentCheckField = nodeCheckField as XmlElement;

                                #region BaseInfo
                                // XmlElement.GetAttribute returns an empty string for a missing
                                // attribute. An absent setting therefore reads as empty, and the
                                // checks below treat an empty setting as switched off.
                                string code = elmentCheckField.GetAttribute(Messages.StringTable.GetString(1930));
                                string method = elmentCheckField.GetAttribute(Messages.StringTable.GetString(1952));
                                string mandatory = elmentCheckField.GetAttribute(Messages.StringTable.GetString(1978));
                                string length = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2006));
                                string minLength = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2028));
                                string decimalDigits = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2050));
                                string pattern = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2072));
                                // These flags are declared fresh for each field rule and passed by
                                // ref through every CheckExeMethod call for that rule. Each
                                // category's header line is therefore written once per rule, even
                                // when the rule is applied to many Dwgc items or parent rows.
                                bool isMandatory = false;
                                bool isLength = false;
                                bool isMinLength = false;
                                bool isDecimalDigits = false;
                                bool isPattern = false;
                                #endregion

                                // The parent element's name selects which part of tbXm the rule
                                // applies to. A name that matches none of the branches below is
                                // ignored without any message.
                                string typeName = nodeCheckType.Name;
                                #region TB0
                                // Single-record types wrap one object in a list so the same
                                // list-based CheckExeMethod can be reused. gc is passed as null,
                                // so messages for these records carry no Dwgc label.
                                if (typeName == Messages.StringTable.GetString(2086))//项目信息
                                {
                                    // With only one record in the list, the repeated-value check
                                    // can never find two equal values here; only the length,
                                    // decimal and pattern checks can report.
                                    List<IDicData> lData = new List<QingBiaoData>() { tbXm.Xmxx }.Cast<IDicData>().ToList();
                                    CheckExeMethod(code, method, null, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                }
                                #endregion
                                #region TB1
                                else if (typeName == Messages.StringTable.GetString(2098))
                                {
                                    // gGcList entries are split by Lb. This branch and the next
                                    // one each check only their own subset (Lb 2 or Lb 3), again
                                    // without a gc label.
                                    List<IDicData> lData = tbXm.gGcList.Where(o => o.Lb == 2).Cast<IDicData>().ToList();
                                    CheckExeMethod(code, method, null, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                }
                                else if (typeName == Messages.StringTable.GetString(2110))
                                {
                                    List<IDicData> lData = tbXm.gGcList.Where(o => o.Lb == 3).Cast<IDicData>().ToList();
                                    CheckExeMethod(code, method, null, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                }
                                #endregion
                                #region TB2
                                else if (typeName == Messages.StringTable.GetString(2122))//招标信息
                                {
                                    List<IDicData> lData = new List<QingBiaoData>() { tbXm.Ztbxx }.Cast<IDicData>().ToList();
                                    CheckExeMethod(code, method, null, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                }
                                #endregion
                                #region TB3
                                else if (typeName == Messages.StringTable.GetString(2136))
                                {
                                    // For per-Dwgc types the list is rebuilt for each gc.
                                    // Repeated-value detection therefore compares rows only inside
                                    // one gc; the same value in two different gc is not reported.
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListDwhz.Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB4
                                else if (typeName == Messages.StringTable.GetString(2148))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListGfsj.Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB5
                                else if (typeName == Messages.StringTable.GetString(2160))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        // ListFbfx is split by DataType. This branch takes the
                                        // Single_Flow_IsScalable rows and the next branch takes
                                        // the Single_Flow_NotScalable rows, so the two rule types
                                        // never see each other's rows.
                                        List<IDicData> lData = gc.ListFbfx.Where(o => o.DataType == EnumDataType.Single_Flow_IsScalable).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB6
                                else if (typeName == Messages.StringTable.GetString(2172))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListFbfx.Where(o => o.DataType == EnumDataType.Single_Flow_NotScalable).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB7
                                else if (typeName == Messages.StringTable.GetString(2184))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        // Nested rows are checked one parent at a time. The
                                        // parent's Bh and Mc are passed as bh and mc, so
                                        // repeated-value messages name the parent row the repeats
                                        // sit under.
                                        foreach (QingBiaoData qb1 in gc.ListFbfx.Where(o => o.DataType == EnumDataType.Single_Flow_NotScalable))
                                        {
                                            List<IDicData> lData = qb1.ListRcj.Cast<IDicData>().ToList();
                                            CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern, qb1.Bh, qb1.Mc);
                                        }
                                    }
                                }
                                #endregion
                                #region TB8
                                else if (typeName == Messages.StringTable.GetString(2198))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        foreach (QingBiaoData qb1 in gc.ListFbfx.Where(o => o.DataType == EnumDataType.Single_Flow_NotScalable))
                                        {
                                            // The Children of each NotScalable ListFbfx row form a
                                            // separate list per parent, labelled with that
                                            // parent's Bh and Mc.
                                            List<IDicData> lData = qb1.Children.Cast<IDicData>().ToList();
                                            CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern, qb1.Bh, qb1.Mc);
                                        }
                                    }
                                }
                                #endregion
                                #region TB9
                                else if (typeName == Messages.StringTable.GetString(2206))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        foreach (QingBiaoData qb1 in gc.ListFbfx.Where(o => o.DataType == EnumDataType.Single_Flow_NotScalable))
                                        {
                                            // This goes three levels down: for each child qb2 of
                                            // each NotScalable row, qb2's ListRcj is checked, and
                                            // qb2 rather than qb1 supplies the labels.
                                            foreach (QingBiaoData qb2 in qb1.Children)
                                            {
                                                List<IDicData> lData = qb2.ListRcj.Cast<IDicData>().ToList();
                                                CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern, qb2.Bh, qb2.Mc);
                                            }
                                        }
                                    }
                                }
                                #endregion
                                #region TB10
                                else if (typeName == Messages.StringTable.GetString(2220))//措施项目
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        // ListCsxm rows are filtered on both Cslb and DataType.
                                        // Each of the four branches from here checks exactly one
                                        // Cslb/DataType pair.
                                        List<IDicData> lData = gc.ListCsxm.Where(o => o.Cslb == 1 && o.DataType == EnumDataType.Single_Flow_IsScalable).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB11
                                else if (typeName == Messages.StringTable.GetString(2238))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListCsxm.Where(o => o.Cslb == 1 && o.DataType == EnumDataType.Range).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB12
                                else if (typeName == Messages.StringTable.GetString(2256))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListCsxm.Where(o => o.Cslb == 2 && o.DataType == EnumDataType.Single_Flow_IsScalable).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB13
                                else if (typeName == Messages.StringTable.GetString(2274))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListCsxm.Where(o => o.Cslb == 2 && o.DataType == EnumDataType.Single_Flow_NotScalable).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB14
                                else if (typeName == Messages.StringTable.GetString(2292))//其他项目
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxm.Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB15
                                else if (typeName == Messages.StringTable.GetString(2308))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        // ListQtxmEx is split by DataType into separate rule
                                        // types. Each branch from here to the Extend_Single branch
                                        // checks only rows of its own DataType.
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Given_Single_Flow_IsScalable).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB16
                                else if (typeName == Messages.StringTable.GetString(2324))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Given_Single_Flow_NotScalable).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB17
                                else if (typeName == Messages.StringTable.GetString(2340))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Given_Flexibility).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB18
                                else if (typeName == Messages.StringTable.GetString(2360))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Given_Range).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB19
                                else if (typeName == Messages.StringTable.GetString(2374))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        foreach (QingBiaoData qb1 in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Given_Range))
                                        {
                                            List<IDicData> lData = qb1.Children.Cast<IDicData>().ToList();
                                            // bh and mc keep their empty defaults in this call, so
                                            // repeated-value messages for these child lists carry
                                            // empty parent labels.
                                            CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                        }
                                    }
                                }
                                #endregion
                                #region TB20
                                else if (typeName == Messages.StringTable.GetString(2388))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Given_Summary).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB21
                                else if (typeName == Messages.StringTable.GetString(2408))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Given_Detail).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB22
                                else if (typeName == Messages.StringTable.GetString(2432))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Extend_Range).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB23
                                else if (typeName == Messages.StringTable.GetString(2466))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Extend_Single).Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB24
                                else if (typeName == Messages.StringTable.GetString(2500))//人材机汇总
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListRcjhzMx.Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB25
                                else if (typeName == Messages.StringTable.GetString(2518))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        // Each row of ListRcjhzMx has its Children checked as a
                                        // separate list, labelled with that row's Bh and Mc.
                                        // Repeats are found only among siblings of one parent.
                                        foreach (QingBiaoData qb1 in gc.ListRcjhzMx)
                                        {
                                            List<IDicData> lData = qb1.Children.Cast<IDicData>().ToList();
                                            CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern, qb1.Bh, qb1.Mc);
                                        }
                                    }
                                }
                                #endregion
                                #region TB26
                                else if (typeName == Messages.StringTable.GetString(2532))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        List<IDicData> lData = gc.ListJjcx.Cast<IDicData>().ToList();
                                        CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern);
                                    }
                                }
                                #endregion
                                #region TB27
                                else if (typeName == Messages.StringTable.GetString(2548))
                                {
                                    foreach (Dwgc gc in tbXm.gGcList)
                                    {
                                        // Same pattern for ListJjcx: children are grouped per
                                        // parent row, and the parent's Bh and Mc label the
                                        // messages.
                                        foreach (QingBiaoData qb1 in gc.ListJjcx)
                                        {
                                            List<IDicData> lData = qb1.Children.Cast<IDicData>().ToList();
                                            CheckExeMethod(code, method, gc, lData, mandatory, length, minLength, decimalDigits, pattern, ref isMandatory, ref isLength, ref isMinLength, ref isDecimalDigits, ref isPattern, qb1.Bh, qb1.Mc);
                                        }
                                    }
                                }
                                #endregion
                                #region TB28
                                else if (typeName == Messages.StringTable.GetString(2564))//验证
                                {
                                    // This rule type names a method instead of field limits. The
                                    // code, length and pattern values read above are not used in
                                    // this branch.
                                    string methodName = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2618));
                                    string cslb = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2630));
                                    // cslb gates the rule. The rule runs when the attribute is
                                    // absent or empty, or when it equals the ztbLb argument; any
                                    // other value skips the rule without a message.
                                    if (string.IsNullOrEmpty(cslb) || cslb == ztbLb)
                                    {
                                        // GetMethod(string) looks up a public method by name on
                                        // CheckDataEx. The method is invoked on the instance built
                                        // at the start of Check with no arguments, so such methods
                                        // must take no parameters and return the message text.
                                        MethodInfo method_info = typeof(CheckDataEx).GetMethod(methodName);
                                        if (method_info == null)
                                        {
                                            // The fallback lookup on Handle.tp_extend requires an
                                            // exact signature of tbXm's runtime type followed by
                                            // one string. It is invoked with a null target, so the
                                            // method found there must be static.
                                            MethodInfo method_info_extend = Handle.tp_extend.GetMethod(methodName, new Type[] { tbXm.GetType(), typeof(string) });
                                            object[] obj_extend = { tbXm, folder_config };
                                            if (method_info_extend == null)
                                            {
                                                // When neither type has the method, a fixed message
                                                // followed by the method name goes into strOther. A
                                                // rule that names a method existing on neither type
                                                // therefore shows up in the result instead of being
                                                // skipped.
                                                strOther.Append(Messages.StringTable.GetString(2644) + methodName);

                                            }
                                            else
                                            {
                                                // The return value is appended as an object. A null
                                                // return adds nothing to strOther.
                                                strOther.Append(method_info_extend.Invoke(null, obj_extend));
                                            }
                                        }
                                        else
                                        {
                                            // Whatever the CheckDataEx method returns is appended
                                            // as-is, with no separator added. Any line breaks
                                            // between results must come from the returned text
                                            // itself.
                                            strOther.Append(method_info.Invoke(other, null));
                                        }
                                    }
                                }
                                #endregion
                                #region TB29
                                else if (typeName == Messages.StringTable.GetString(2588))//验证
                                {
                                    string methodName = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2618));
                                    string cslb = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2630));
                                    // checkaa, dataSource and resultType are attributes used only
                                    // by this rule type. Together with the field's decimalDigits
                                    // value, they configure the CheckDataExOther instance.
                                    string checkaa = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2684));
                                    string dataSource = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2700));
                                    string resultType = elmentCheckField.GetAttribute(Messages.StringTable.GetString(2726));
                                    // The checker is created before the cslb test, so it is
                                    // constructed even for rules that are then skipped.
                                    CheckDataExOther check = new CheckDataExOther(tbXm, folder_config, checkaa, dataSource, decimalDigits, resultType);
                                    if (string.IsNullOrEmpty(cslb) || cslb == ztbLb)
                                    {
                                        // This uses the same two-step lookup as the previous type:
                                        // first by name on CheckDataExOther, invoked on check with
                                        // no arguments, then on Handle.tp_extend.
                                        MethodInfo method_info = typeof(CheckDataExOther).GetMethod(methodName);
                                        if (method_info == null)
                                        {
                                            // The extension method must take the project's runtime
                                            // type followed by five strings, matching the order of
                                            // obj_extend: config folder, check, data source,
                                            // decimal digits and result type.
                                            MethodInfo method_info_extend = Handle.tp_extend.GetMethod(methodName, new Type[] { tbXm.GetType(), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });
                                            object[] obj_extend = { tbXm, folder_config, checkaa, dataSource, decimalDigits, resultType };
                                            if (method_info_extend == null)
                                            {
                                                // An unresolved method name is reported with a
                                                // different message entry from the one used by the
                                                // previous rule type.
                                                strOther.Append(Messages.StringTable.GetString(2738) + methodName);
                                            }
                                            else
                                            {
                                                strOther.Append(method_info_extend.Invoke(null, obj_extend));
                                            }

                                        }
                                        else
                                        {
                                            // The text returned by the CheckDataExOther method is
                                            // appended unchanged to the other results.
                                            strOther.Append(method_info.Invoke(check, null));
                                        }
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
                #endregion
            }
            // The buffers are joined in a fixed order: repeated values, minimum length, maximum
            // length, decimal places, pattern, then other results. Trailing CR and LF characters
            // are trimmed so the text doesn't end with a blank line. An empty result means no rule
            // produced a message.
            return (strMandatory.ToString() + strMinLength.ToString() + strLength.ToString() + strDecimalDigits.ToString() + strPattern.ToString() + strOther.ToString()).TrimEnd(new char[] { '\r', '\n' });
        }
        #region  Common Method
        /// <summary>
        /// 通用验证方法
        /// </summary>
        private void CheckExeMethod(string code, string method, Dwgc gc, List<IDicData> lData, string mandatory, string length, string minLength, string decimalDigits, string pattern, ref bool isMandatory, ref bool isLength, ref bool isMinLength, ref bool isDecimalDigits, ref bool isPattern, string bh = "", string mc = "")
        {
            // If any row lacks the code key, the whole list is skipped without a message,
            // including the rows that do have the key. For example, with three rows where one has
            // no entry for code, none of the three is checked. An empty list passes this test and
            // produces nothing below.
            if (lData.Any(o => !o.DicData.ContainsKey(code))) return;
            // The repeated-value check needs the whole list at once, so it runs before the per-row
            // loop. The other three checks look at one row at a time.
            CheckMandatory(code, method, gc, lData, mandatory, ref isMandatory, bh, mc);
            // Each row goes through the length, decimal and pattern checks in that order. Each
            // check appends to its own buffer, so this call order does not affect the final text
            // order.
            foreach (IDicData data in lData)
            {
                CheckLength(code, method, gc, data, length, minLength, ref isLength, ref isMinLength);
                CheckDecimalDigits(code, method, gc, data, decimalDigits, ref isDecimalDigits);
                CheckPattern(code, method, gc, data, pattern, ref isPattern);
            }

        }
        /// <summary>
        /// 重复值验证
        /// </summary>
        private void CheckMandatory(string code, string method, Dwgc gc, List<IDicData> lData, string mandatory, ref bool isMandatory, string bh = "", string mc = "")
        {
            // Repeated-value detection runs only when the mandatory attribute equals one fixed
            // string-table entry. Any other value, including empty, turns the check off.
            if (mandatory == Messages.StringTable.GetString(116))
            {
                // Rows are grouped by their code value, and only groups with more than one row are
                // kept. For values "A", "B", "A", one group "A" with two rows remains and is
                // reported once, not once per row.
                List<IGrouping<string, IDicData>> listGroup = lData.GroupBy(o => o.DicData[code]).Where(o => o.Count() > 1).ToList<IGrouping<string, IDicData>>();
                if (listGroup.Count() > 0)
                {
                    // The header with the rule's method text is written at most once per field
                    // rule, because isMandatory stays true for all of that rule's later calls.
                    if (!isMandatory)
                    {
                        strMandatory.AppendLine(method + Messages.StringTable.GetString(2784));
                        isMandatory = true;
                    }
                    foreach (IGrouping<string, IDicData> group in listGroup)
                    {
                        // The Dwgc label (Bh and Mc) appears only when a gc was passed.
                        // Single-record types and the Lb-filtered types pass null.
                        if (gc != null)
                        {
                            strMandatory.Append(Messages.StringTable.GetString(410) + gc.Bh + Messages.StringTable.GetString(424));
                            strMandatory.Append(Messages.StringTable.GetString(434) + gc.Mc + Messages.StringTable.GetString(424));
                        }
                        // bh and mc are always written, so lists without a parent row still
                        // produce these two labels, with empty values.
                        strMandatory.Append(Messages.StringTable.GetString(448) + bh + Messages.StringTable.GetString(424));
                        strMandatory.Append(Messages.StringTable.GetString(458) + mc + Messages.StringTable.GetString(424));
                        // All rows in a group share the same key, so the first row's value stands
                        // for the repeated value.
                        var mytext = group.First().DicData[code];
                        strMandatory.AppendLine(Messages.StringTable.GetString(2796) + mytext);
                    }
                }
            }
        }
        /// <summary>
        /// 长度
        /// </summary>
        private void CheckLength(string code, string method, Dwgc gc, IDicData dd, string length, string minLength, ref bool isLength, ref bool isMinLength)
        {
            // Null values are skipped by both length checks. An empty string is not null, so it is
            // still measured.
            if (dd.DicData[code] == null) return;
            // Either limit alone is enough to enter this block. Each limit is then parsed
            // separately, and an empty or non-numeric value parses to 0, which disables that limit
            // only.
            if (!string.IsNullOrEmpty(length) || !string.IsNullOrEmpty(minLength))
            {
                int len1 = 0;
                int.TryParse(minLength, out len1);
                // Minimum-length example: minLength "3" and value "ab" give len1 3 and Length 2,
                // so the row is reported. A value of exactly len1 characters passes.
                if (len1 > 0 && dd.DicData[code].Length < len1)
                {
                    if (!isMinLength)
                    {
                        // A limit of 1 gets its own header wording, since it fails only on an
                        // empty string.
                        if (len1 == 1)
                        {
                            strMinLength.AppendLine(method + Messages.StringTable.GetString(2810));
                        }
                        else
                        {
                            strMinLength.AppendLine(method + Messages.StringTable.GetString(2820) + len1 + Messages.StringTable.GetString(1070));
                        }
                        isMinLength = true;
                    }
                    // Row labels come from two optional DicData keys. Each key is checked with
                    // ContainsKey and for emptiness before use, so rows lacking them still get the
                    // Dwgc label and the message.
                    if (gc != null)
                    {
                        strMinLength.Append(Messages.StringTable.GetString(410) + gc.Bh + Messages.StringTable.GetString(424));
                        strMinLength.Append(Messages.StringTable.GetString(434) + gc.Mc + Messages.StringTable.GetString(424));
                        if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1076)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1076)]))
                        {
                            strMinLength.Append(Messages.StringTable.GetString(1084) + dd.DicData[Messages.StringTable.GetString(1076)] + Messages.StringTable.GetString(424));
                        }
                        if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1094)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1094)]))
                        {
                            strMinLength.Append(Messages.StringTable.GetString(458) + dd.DicData[Messages.StringTable.GetString(1094)] + Messages.StringTable.GetString(424));
                        }
                    }
                    // When len1 is 1, the failing value is the empty string. Only a line break is
                    // written instead of the value.
                    if (len1 > 1)
                    {
                        strMinLength.AppendLine(Messages.StringTable.GetString(1120) + dd.DicData[code]);
                    }
                    else
                    {
                        strMinLength.AppendLine();
                    }
                }
                int len2 = 0;
                int.TryParse(length, out len2);
                // Maximum-length example: length "10" and a 12-character value give 12 > 10, so
                // the row is reported; a value of exactly 10 characters passes.
                if (len2 > 0 && dd.DicData[code].Length > len2)
                {
                    // The maximum-length header includes len2 and is written once per field rule,
                    // tracked by isLength.
                    if (!isLength)
                    {

                        strLength.AppendLine(method + Messages.StringTable.GetString(2832) + len2 + Messages.StringTable.GetString(1070));
                        isLength = true;
                    }
                    if (gc != null)
                    {
                        strLength.Append(Messages.StringTable.GetString(410) + gc.Bh + Messages.StringTable.GetString(424));
                        strLength.Append(Messages.StringTable.GetString(434) + gc.Mc + Messages.StringTable.GetString(424));
                        if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1076)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1076)]))
                        {
                            strLength.Append(Messages.StringTable.GetString(1084) + dd.DicData[Messages.StringTable.GetString(1076)] + Messages.StringTable.GetString(424));
                        }
                        if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1094)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1094)]))
                        {
                            strLength.Append(Messages.StringTable.GetString(458) + dd.DicData[Messages.StringTable.GetString(1094)] + Messages.StringTable.GetString(424));
                        }

                    }
                    // Unlike the minimum check, this check always writes the offending value.
                    strLength.AppendLine(Messages.StringTable.GetString(1120) + dd.DicData[code]);
                }
            }

        }
        /// <summary>
        /// 小数点后位数
        /// </summary>
        private void CheckDecimalDigits(string code, string method, Dwgc gc, IDicData dd, string length, ref bool isLength)
        {
            // The length parameter receives the rule's decimalDigits attribute, and isLength
            // receives isDecimalDigits. An empty attribute disables the check.
            if (!string.IsNullOrEmpty(length))
            {
                decimal num;
                // Values that don't parse as decimal are skipped rather than reported; this
                // includes null, empty and non-numeric text. decimal.TryParse with no culture
                // argument uses the current culture's separators.
                if (decimal.TryParse(dd.DicData[code], out num))
                {
                    int len = 0;
                    // A non-numeric digit setting parses to 0, so the check then requires a whole
                    // number. The header still shows the raw attribute text.
                    int.TryParse(length, out len);
                    // A value has too many decimal places when rounding it to len places changes
                    // it. With len 2, 3.146 rounds to 3.15 and the difference is -0.004, so the
                    // value is reported; 3.10 rounds to itself and passes. Math.Round on a decimal
                    // throws when len is below 0 or above 28.
                    if (Math.Round(num, len) - num != 0)
                    {
                        // The decimal-places header, which carries the configured digit count, is
                        // written only for the first failing row of this field rule.
                        if (!isLength)
                        {
                            strDecimalDigits.AppendLine(method + Messages.StringTable.GetString(1058) + length + Messages.StringTable.GetString(1070));
                            isLength = true;
                        }
                        if (gc != null)
                        {
                            strDecimalDigits.Append(Messages.StringTable.GetString(410) + gc.Bh + Messages.StringTable.GetString(424));
                            strDecimalDigits.Append(Messages.StringTable.GetString(434) + gc.Mc + Messages.StringTable.GetString(424));
                            if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1076)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1076)]))
                            {
                                strDecimalDigits.Append(Messages.StringTable.GetString(1084) + dd.DicData[Messages.StringTable.GetString(1076)] + Messages.StringTable.GetString(424));
                            }
                            if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1094)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1094)]))
                            {
                                strDecimalDigits.Append(Messages.StringTable.GetString(458) + dd.DicData[Messages.StringTable.GetString(1094)] + Messages.StringTable.GetString(424));
                            }
                        }
                        // The failing value is written as the original text, not as the parsed
                        // decimal, so formatting such as trailing zeros is kept.
                        strDecimalDigits.AppendLine(Messages.StringTable.GetString(1120) + dd.DicData[code]);
                    }
                }
            }
        }
        /// <summary>
        /// 正则表达式验证
        /// </summary>
        private void CheckPattern(string code, string method, Dwgc gc, IDicData dd, string pattern, ref bool isPattern)
        {
            // Regex.IsMatch succeeds when the pattern matches anywhere in the value, so a rule
            // must use ^ and $ anchors to test the whole value. For the pattern ^\d+$, "123"
            // passes and "12a" is reported. Null values are skipped, an empty string is tested,
            // and a malformed pattern makes IsMatch throw.
            if (!string.IsNullOrEmpty(pattern) && dd.DicData[code] != null && !Regex.IsMatch(dd.DicData[code], pattern))
            {
                // The pattern header is written once per field rule; later failing rows add only
                // their labels and value.
                if (!isPattern)
                {
                    strPattern.AppendLine(method + Messages.StringTable.GetString(2844));
                    isPattern = true;
                }
                // Labels follow the same scheme as the other checks: the Dwgc Bh and Mc when gc is
                // given, then the two optional row keys when present and non-empty.
                if (gc != null)
                {
                    strPattern.Append(Messages.StringTable.GetString(410) + gc.Bh + Messages.StringTable.GetString(424));
                    strPattern.Append(Messages.StringTable.GetString(434) + gc.Mc + Messages.StringTable.GetString(424));
                    if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1076)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1076)]))
                    {
                        strPattern.Append(Messages.StringTable.GetString(1084) + dd.DicData[Messages.StringTable.GetString(1076)] + Messages.StringTable.GetString(424));
                    }
                    if (dd.DicData.ContainsKey(Messages.StringTable.GetString(1094)) && !string.IsNullOrEmpty(dd.DicData[Messages.StringTable.GetString(1094)]))
                    {
                        strPattern.Append(Messages.StringTable.GetString(458) + dd.DicData[Messages.StringTable.GetString(1094)] + Messages.StringTable.GetString(424));
                    }
                }
                // The offending value ends each pattern line, so one line is produced per failing
                // row.
                strPattern.AppendLine(Messages.StringTable.GetString(1120) + dd.DicData[code]);
            }
        }
        #endregion
    }


}
