/*
 * Reads a configuration XML into basic settings and three lists of attribute entries, then runs
 * three checking components over the XmData inputs with those lists. Initial must succeed before
 * StartQingBiao, because it creates the components and stores the log they write to. StartQingBiao
 * runs the key-value comparison, the list category statistics and the calculation error check in
 * that order. It gathers the error records of the first and last into one list, which GetErrList
 * hands out.
 */
using System;
using System.Collections.Generic;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.IO;
using System.Xml;

namespace Alvorio.QingBiao
{
    public class QingBiao : IQingBiao, IInit
    {
        /// <summary>
        /// Assigned only in Initial, so it is null until Initial has been called.
        /// </summary>
        ClassLog log;
        /// <summary>
        /// Set only when Initial catches an exception, and never reset afterwards.
        /// </summary>
        public string ErrorInfo;
        /// <summary>
        /// Cleared at the start of each StartQingBiao and refilled from the comparison and
        /// calculation checks.
        /// </summary>
        public List<ErrorRecord> ListErrorRecord = new List<ErrorRecord>();

        /// <summary>
        /// Filled by Initial, one list per configuration section; Initial appends to these lists
        /// without clearing them first.
        /// </summary>
        List<ConfigData_QingBiao> ListConfigData_welrimex = new List<ConfigData_QingBiao>();
        List<ConfigData_QingBiao> ListConfigData_jscwjc = new List<ConfigData_QingBiao>();
        List<ConfigData_QingBiao> ListConfigData_qfblb = new List<ConfigData_QingBiao>();

        QB_Welrimex welrimex = null;
        QB_Jscwjc jscwjc = null;
        QB_Initial initial = null;

        /// <summary>
        /// Defaults to true and is copied into the comparison component at each StartQingBiao.
        /// </summary>
        bool isFormatSpecialStr = true;

        /// <summary>
        /// 清标传进来的参数
        /// </summary>
        /// <param name="path"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool Initial(string path, ClassLog log)
        {
            try
            {
                welrimex = new QB_Welrimex();
                jscwjc = new QB_Jscwjc();
                initial = new QB_Initial();

                this.log = log;
                string filePath = EncryptHelper.GetFileName(path, "清标参数配置文件");
                // A null name means the configuration file was not found, so nothing is read and
                // the components stay unconfigured.
                if (filePath == null)
                {
                    log.WriteLog("清表组件启动失败，没有找到清标参数配置文件。");
                    return false;
                }

                using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(filePath)))
                {
                    List<ConfigData_QingBiao> lst = null;
                    string ElementName = "";

                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            ElementName = reader.Name;

                            if (ElementName == "基础配置")
                            {
                                // decimal.Parse throws on a missing or non-numeric value; the
                                // catch below then makes Initial return false.
                                decimal mathErrAllowed = decimal.Parse(reader.GetAttribute("容错值"));
                                int mathErrRound = 0;
                                // For example, "4" gives 4 decimal places, while a missing value
                                // or "abc" falls back to 2.
                                if (!int.TryParse(reader.GetAttribute("取值小数位数"), out mathErrRound))
                                {
                                    mathErrRound = 2;
                                }
                                jscwjc.SetMathErrAllowed(mathErrAllowed);
                                jscwjc.SetMathErrRound(mathErrRound);


                                string isCheckType = reader.GetAttribute("是否启用绝对大小");
                                string isAddCheckType = reader.GetAttribute("修补清表项类型which");
                                welrimex.SetIsAddCheckType(isAddCheckType);
                                // Any value other than exactly "否", including a missing attribute
                                // (null), switches off doQfblb.
                                if (isCheckType != "否")
                                {
                                    initial.doQfblb = false;
                                    log.WriteLog("数值要素清标比对类别只有在使用金额清标的情况下才不需要修补。");
                                }

                            }
                            // This is a separate if rather than an else branch, so the 基础配置
                            // element still reaches the attribute copy below.
                            if (ElementName == "清标比对类别配置")
                            {
                                lst = ListConfigData_qfblb;
                            }

                            else if (ElementName == "清标错误检查配置")
                            {
                                lst = ListConfigData_welrimex;
                            }
                            else if (ElementName == "清标清单标准配置")
                            {
                                lst = ListConfigData_jscwjc;
                            }

                            // Each element gets an entry, including the section element itself, so
                            // the first entry of a section holds the section tag's own attributes.
                            ConfigData_QingBiao configData = new ConfigData_QingBiao();

                            for (int i = 0; i < reader.AttributeCount; i++)
                            {
                                // Moves the reader onto the attribute; the next Read continues
                                // from there.
                                reader.MoveToAttribute(i);
                                configData.DicEleName.Add(reader.Name, reader.Value);
                            }

                            if (lst != null) lst.Add(configData);
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            // Any closing tag clears the target list, while self-closing elements
                            // produce no EndElement and leave it set.
                            lst = null;

                        }
                    }
                }
                log.WriteLog("清标组件启动成功");
                return true;
            }
            catch (Exception e)
            {
                ErrorInfo = "清标组件启动失败。";
                log.WriteLog(ErrorInfo);
                log.WriteLog(e);
                return false;
            }
        }

        /// <summary>
        /// 调用清标
        /// </summary>
        /// <param name="zbxm"></param>
        /// <param name="tbxm"></param>
        /// <param name="kzjxm"></param>
        /// <returns></returns>
        public bool StartQingBiao(XmData zbxm, XmData tbxm, XmData kzjxm)
        {
            // Records from the previous run are discarded here.
            this.ListErrorRecord.Clear();
            if (kzjxm != null)
            {
                log.WriteLog("（描述法）清标开始");
            }
            log.WriteLog("（键值方式）比对开始");
            welrimex.kzjxm = kzjxm;
            welrimex.isFormatSpecialStr = this.isFormatSpecialStr;
            bool a = welrimex.StartWelrimex(zbxm, tbxm, ListConfigData_welrimex, log);
            if (!a)
            {
                log.WriteLog("对于键值方式的比对,存在错误！");
            }
            ListErrorRecord.AddRange(welrimex.ListErrorRecord);

            log.WriteLog("启动清单类别完成");
            // Whether the category fill runs depends on doQfblb, which Initial may have turned
            // off.
            bool b = initial.InitialQfblb(tbxm, ListConfigData_qfblb);
            if (b)
            {
                log.WriteLog("清单类别统计成功。");
            }
            else
            {
                log.WriteLog("清单类别统计出现错误。");
            }

            log.WriteLog("（计算错误检查）开始");
            jscwjc.kzjxm = kzjxm;
            bool c = jscwjc.StartJscwjc(zbxm, tbxm, ListConfigData_jscwjc, log);
            if (!c)
            {
                log.WriteLog("计算错误检查出现错误！");
            }
            ListErrorRecord.AddRange(jscwjc.ListErrorRecord);

            // All three checks have already run, so the result is true only when every one of them
            // succeeded.
            return a & b & c;
        }

        /// <summary>
        ///　（返回错误清表结果 包括数值清表和文本清表以及计算错误检查）
        /// </summary>
        /// <returns></returns>
        public List<ErrorRecord> GetErrList()
        {
            // Returns the live list, which the next StartQingBiao clears and refills.
            return ListErrorRecord;
        }


        public void SetisFormat(bool IsFormat)
        {
            // Takes effect at the next StartQingBiao, when the flag is passed to the comparison
            // component.
            isFormatSpecialStr = IsFormat;
        }
    }
}
