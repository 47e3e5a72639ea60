/*
 * Builds and checks the XML data files that this part of the ribbon exports, sharing state across
 * the partial class: the current DataRow of the section table, the XML document _xmlDoc, the
 * static lists of properties, rule entries and data tables, and the line counters.
 * WritePropertyElement fills one element from one column property, adding value attributes,
 * optional Var children and identify rule children. GetXmlFromFile reads back a file holding one
 * XML document per line, patches some values, and counts lines. XsdValidate and XsdCheck then
 * check finished files against the bundled schema and an external verification tool, and XsdCheck
 * rewrites some of them. Other members read network adapter addresses, filter records by name, and
 * scale amounts by a unit flag.
 */
using ComposeFactory;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Interface.Service;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Ribbon;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public partial class CreateXml_Hun : ModelBase
    {
        #region 截取叫价出现的次数
        /// <summary>
        /// 截取叫价出现的次数
        /// </summary>
        /// <param name="selJjcx">当前叫价窗</param>
        /// <param name="JjcxItems">所有叫价窗</param>
        /// <returns></returns>
        public List<string> SplitJjcxSolsatia(EconomicRecord selJjcx, List<EconomicRecord> JjcxItems)
        {
            // Collects every other record whose name occurs inside the selected record's name. For
            // example, with a selected name "ABC1", a record "ABC" matches, while "ABC1" and
            // records with an empty name do not. The Solsatia values come back in the input order.
            List<EconomicRecord> jjcxItems = new List<EconomicRecord>();
            foreach (EconomicRecord jjcx in JjcxItems)
            {
                // The name-equality test drops the selected record itself and any same-named copy.
                // selJjcx.Name must not be null, because Contains is called on it.
                if (!string.IsNullOrEmpty(jjcx.Name) && selJjcx.Name.Contains(jjcx.Name) && jjcx.Name != selJjcx.Name)
                {
                    jjcxItems.Add(jjcx);
                }
            }
            // Both branches give a new list, and it is empty when nothing matched, so callers
            // never get null.
            if (jjcxItems.Count > 0)
            {
                return jjcxItems.Select(t => t.Solsatia).ToList();
            }
            return new List<string>();
        }
        #endregion
        #region 临时：让标段表中某些字段可为空
        /// <summary>
        /// 临时：让标段表中某些字段可为空
        /// </summary>
        /// <param name="a"></param>
        private void SetLayoutIndex(int a)
        {
            // 指纹验证模式
            if (DataRow.Table.Columns["ZwAuthMode"] != null)
            {
                // The indexer Columns[name] returns null for a missing column, so each value is
                // set only when the section table has that column.
                DataRow["ZwAuthMode"] = "CA";
            }
            if (DataRow.Table.Columns["ValidateModel"] != null)
            {
                DataRow["ValidateModel"] = "1";
            }
            if (DataRow.Table.Columns.Contains("Zbfjmlx"))
            {
                // Removing the column changes the whole DataTable, not only this row, so every row
                // that shares the table loses Zbfjmlx.
                DataRow.Table.Columns.Remove("Zbfjmlx");
            }
        }
        #endregion
        #region 取当前机器网卡地址
        /// <summary>
        /// 取当前机器网卡地址
        /// </summary>
        /// <returns></returns>
        public static string getMacAddr_Local()
        {
            string[] strMacAddr = new string[5];
            int iMacCount = 0;
            // WMI query over adapter configurations. Only adapters that report IPEnabled are kept.
            ManagementObjectCollection moc = new ManagementClass("Win32_NetworkAdapterConfiguration").GetInstances();
            foreach (ManagementObject mo in moc)
            {
                  if ((bool)mo["IPEnabled"] == true)
                  {                    
                          // Colons become dashes, so "AA:BB:CC:DD:EE:FF" is stored as
                          // "AA-BB-CC-DD-EE-FF". The array has room for five entries.
                          strMacAddr[iMacCount] = mo["MacAddress"].ToString().Replace(":", "-");
                          iMacCount++;                 
                  }
             }            

            string strMac = "";
            for (int i = 0; i < iMacCount; i++)
            {
                // The addresses are joined with no separator, so two adapters give one string of
                // two dashed addresses run together, and no IP-enabled adapter gives "".
                strMac = strMac + @strMacAddr[i];
            }
            return strMac;
        }
        #endregion
        #region 获得本机网卡地址名称和MAC等信息
        /// <summary>
        /// 获得本机网卡地址名称和MAC等信息
        /// </summary>
        /// <returns></returns>
        public string ShowNetworkInterfaceMessage()
        {
            // Builds one line that describes every interface, in the order that
            // GetAllNetworkInterfaces returns them.
            StringBuilder sb = new StringBuilder();
            string Type = "";
            int iCount = 0;
            //获取网卡唯一的信息
            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in nis)
            {
                
                // The "--" separator goes in front of every entry except the first.
                if (iCount > 0)
                {
                    sb.Append("--");
                }
                // Maps the interface type to a display label. Gigabit, Fast Ethernet and loopback
                // share one label, and any type not listed falls to the default label.
                switch (ni.NetworkInterfaceType)
                {
                    case NetworkInterfaceType.Ethernet:
                        Type = "以太网";
                        break;
                    case NetworkInterfaceType.Wireless80211:
                        Type = "诗河旅笨倏迷谶";
                        break;
                    case NetworkInterfaceType.GigabitEthernet:
                        Type = "局域网";
                        break;
                    case NetworkInterfaceType.FastEthernetFx:
                        Type = "局域网";
                        break;
                    case NetworkInterfaceType.FastEthernetT:
                        Type = "局域网";
                        break;
                    case NetworkInterfaceType.Tunnel:
                        Type = "隧道网络地址转换";
                        break;
                    case NetworkInterfaceType.Loopback:
                        Type = "局域网";
                        break;
                    default:
                        Type = "未知类型";
                        break;
                }
                // Each entry gives the name, the type label and the physical address as hex digits
                // with no separators, then a trailing space.
                sb.Append("名称: " + ni.Name + "," + Type + "MAC: " + ni.GetPhysicalAddress().ToString() + " ");
                iCount++;
            }
            // Shows the text in a modal message box before returning it, so callers block until
            // the user closes the box.
            MessageBox.Show(sb.ToString());
            return sb.ToString();
        }
        #endregion
        /// <summary>
        /// 根据编码取其他项目的值
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private string FormatHeaderText(string a)
        {
            // Takes the first EntryRecord whose Bm equals the code, and returns null when there is
            // none. WritePropertyElement uses this when a value contains a backslash.
            EntryRecord qtxm = EntryRecord.Qtxms.FirstOrDefault(t => t.Bm == a);
            if (qtxm != null)
            {
                return qtxm.Value;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据序号取其他项目的值
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private string FormatFooterText(string a)
        {
            // Same lookup as FormatHeaderText, but it matches on Xh instead of Bm.
            EntryRecord qtxm = EntryRecord.Qtxms.FirstOrDefault(t => t.Xh == a);
            if (qtxm != null)
            {
                return qtxm.Value;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 某表一个列的信息
        /// </summary>
        /// <param name="Element"></param>
        /// <param name="b"></param>
        /// <param name="c"></param>
        private void WritePropertyElement(XmlElement Element, ZaoJia_Property b, int c)
        {
            // Writes the fixed attributes of one column property onto the given element. The order
            // in which later steps write ColType and Nvalue matters, because the final step reads
            // them back from the element.
            Element.SetAttribute("Dtype", b.Dtype);
            Element.SetAttribute("ColName", b.ColName);
            if (b.RegUnityScore != null)
            {
                // RegUnityScore is written only when the property list has a "CodeLooking" column
                // for the same Mid. Both IsXmljm branches write the same text.
                if (ZaoJia_Property.PropertyItems.FirstOrDefault(t => t.ColName == "CodeLooking" && t.Mid == b.Mid) != null)
                {
                    if (IsXmljm)
                    {
                        Element.SetAttribute("RegUnityScore", new StringBuilder(b.RegUnityScore).ToString());
                    }
                    else
                    {
                        Element.SetAttribute("RegUnityScore", b.RegUnityScore);
                    }
                }
            }
            // The "Identifier" column always gets ColType "202", whatever its property says.
            if (b.ColName == "Identifier")
            {
                Element.SetAttribute("ColType", "202");
            }
            else
            {
                Element.SetAttribute("ColType", b.ColType);
            }
            Element.SetAttribute("xmName", b.Name);
            if (b.Value == null)
            {
                // "-1" marks a missing value. The check at the end of this method relies on that
                // marker.
                Element.SetAttribute("Nvalue", "-1");
            }
            else
            {
                if (ZaoJia_Property.PropertyItems.FirstOrDefault(t => t.ColName == "CodeLooking" && t.Mid == b.Mid) != null)
                {
                    if (IsXmljm)
                    {
                        Element.SetAttribute("Nvalue", new StringBuilder(b.Value).ToString());
                    }
                    else
                    {
                        Element.SetAttribute("Nvalue", b.Value);
                    }
                    
                    // For value "sl" under Mid 111 or 113, a Var child is added whose Data comes
                    // from sc.sftpsl. The two children differ only in ItemNo (2 or 3) and DocNo (1
                    // or 2).
                    if(b.Value == "sl" && b.Mid == 111)
                    {
                        XmlElement VarElement2 = _xmlDoc.CreateElement("Var");
                        VarElement2.SetAttribute("Data", sc.sftpsl(b.Mid));
                        VarElement2.SetAttribute("DataType", "0");
                        
                        VarElement2.SetAttribute("GroupNo", "1");
                        VarElement2.SetAttribute("ItemNo", "2");
                        VarElement2.SetAttribute("FormulaType", "0");
                        VarElement2.SetAttribute("DocNo", "1");
                        VarElement2.SetAttribute("ReTender", "0");
                        VarElement2.SetAttribute("ValueType", "1");
                        VarElement2.SetAttribute("changelevel", "0");
                        VarElement2.SetAttribute("ResultType", "0");
                        Element.AppendChild(VarElement2);
                    }
                    if (b.Value == "sl" && b.Mid == 113)
                    {
                        XmlElement VarElement3 = _xmlDoc.CreateElement("Var");
                        VarElement3.SetAttribute("Data", sc.sftpsl(b.Mid));
                        VarElement3.SetAttribute("DataType", "0");

                        VarElement3.SetAttribute("GroupNo", "1");
                        VarElement3.SetAttribute("ItemNo", "3");
                        VarElement3.SetAttribute("FormulaType", "0");
                        VarElement3.SetAttribute("DocNo", "2");
                        VarElement3.SetAttribute("ReTender", "0");
                        VarElement3.SetAttribute("ValueType", "1");
                        VarElement3.SetAttribute("changelevel", "0");
                        VarElement3.SetAttribute("ResultType", "0");
                        Element.AppendChild(VarElement3);
                    }
                }
                else
                {
                    Element.SetAttribute("Nvalue", b.Value);
                }
                // Any value with a backslash is swapped for the EntryRecord value whose Bm equals
                // the whole original value. This replaces whatever Nvalue the branches above
                // wrote.
                if (b.Value.Contains(@"\"))
                {
                    Element.SetAttribute("Nvalue", FormatHeaderText(b.Value));
                }
            }
            bool shifouwei = false;
            // When rule entries exist for the property's table, each one becomes an identify child
            // carrying its encoded pattern, message, radix, prop and send type.
            IEnumerable<RegIdentifier> results = RegIdentifier.RegItems.Where(t => t.ColTableName == b.ColTableName);
            if (results.Count() > 0)
            {
                
                foreach (RegIdentifier item in results)
                {
                    XmlElement identifyXmlElement = _xmlDoc.CreateElement("identify");
                    identifyXmlElement.SetAttribute("Reg", item.EncReg);
                    identifyXmlElement.SetAttribute("Message", item.Message);
                    identifyXmlElement.SetAttribute("Radix", item.Radix);
                    identifyXmlElement.SetAttribute("prop", item.Prop);
                    identifyXmlElement.SetAttribute("SendType", item.SendType);
                    // Prop "10" flags a bit-flag column. The final ColType rule reads this flag.
                    if (item.Prop == "10")
                    {
                        shifouwei = true;
                    }
                    // 未定义
                    if (item.Prop == "9999")
                    {
                        // Prop "9999" gets an extra T69="notdefined" attribute on its identify
                        // child.
                        XmlAttribute att = _xmlDoc.CreateAttribute("T69");
                        att.Value = "notdefined";
                        identifyXmlElement.Attributes.Append(att);
                    }
                    Element.AppendChild(identifyXmlElement);
                }
            }
            else
            {
                // With no rule entries for the table, one default "required field is empty"
                // identify child is written. Its Reg starts at a default code, and each later
                // matching condition overwrites it, so the last match wins.
                XmlElement identifyXmlElement = _xmlDoc.CreateElement("identify");
                identifyXmlElement.SetAttribute("Reg", "[ffdddc]");
                if(b.ColTableName == "ZaoJia_TaskItem" && b.ColName == "GC_TaskItemType" && b.Mid == 25)
                {
                    identifyXmlElement.SetAttribute("Reg", "[ffddfa]");
                }
                if(b.ColTableName == "ZaoJia_TaskItem" && b.ColName == "GC_Requirements" && b.Mid == 25)
                {
                    identifyXmlElement.SetAttribute("Reg", "[ffddf3]");
                }
                if (b.ColTableName == "ZaoJia_TaskItem" && b.ColName == "GC_Scope" && b.Mid == 25)
                {
                    identifyXmlElement.SetAttribute("Reg", "[ffddf8]");
                }
                if(b.ColTableName == "ZaoJia_TaskItem" && (b.ColName.StartsWith("Replace") || b.ColName.StartsWith("ReplaceDescribe")) && b.Mid == 25)
                {
                    identifyXmlElement.SetAttribute("Reg", "[ffffa3]");
                }
                // This is a substring test against the comma-joined text, so any ColTableName that
                // appears inside that text passes, not only the two whole names.
                if ("tb_GC_HetongZlbgSq,tb_GC_HetongHtbgSq".Contains(b.ColTableName) && b.Mid == 1)
                {
                    if (b.ColTableName == "tb_GC_HetongHtbgSq" && b.ColName == "Reason_HTGC")
                    {
                        identifyXmlElement.SetAttribute("Reg", "[ffdddc]");
                    }
                    else
                    {
                        identifyXmlElement.SetAttribute("Reg", "[ffffa3]");
                    }
                }
                if(b.ColTableName == "tb_GC_AppFileDLZBPackage" && b.ColName == "ValidateModel" && b.Mid == 111 && b.Value == "0")
                {
                    // This override applies only when the application base path contains "法人部".
                    if (@currentDir.Contains("法人部"))
                    {
                        identifyXmlElement.SetAttribute("Reg", "[fb1547]");
                    }
                }
                // This is the same substring test on a comma list, for Mid 31.
                if("ZaoJia_GC_Zbb,ZaoJia_GC_Tbb".Contains(b.ColTableName) && b.Mid == 31)
                {
                    identifyXmlElement.SetAttribute("Reg", "[f921FA]");
                }
                identifyXmlElement.SetAttribute("Message", "必填选项为空");
                identifyXmlElement.SetAttribute("Radix", "1");
                identifyXmlElement.SetAttribute("prop", "1");
                identifyXmlElement.SetAttribute("SendType", "5");
                Element.AppendChild(identifyXmlElement);
            }
            //临时：值为空的位标志列或值为“*”的列，类型改为201
            if (Element.GetAttribute("ColType") != "201" && ((shifouwei && Element.GetAttribute("Nvalue") == "-1") || Element.GetAttribute("Nvalue") == "*"))
            {
                Element.SetAttribute("ColType", "201");
            }
        }
        /// <summary>
        /// 根据指定的列名获取属性值
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private int ParseCodeNumber(string a)
        {
            // A property with this column name must exist. Its Value is converted to int, so a
            // non-numeric value throws.
            ZaoJia_Property property = ZaoJia_Property.PropertyItems.FirstOrDefault(t => t.ColName == a);
            return Convert.ToInt32(property.Value);
        }
        /// <summary>
        /// 后加：一个列中前边出现几个空格
        /// </summary>
        /// <param name="property"></param>
        private void ApplyPropertyRange(ZaoJia_Property property, int a, int b)
        {
            // "", "-1", "0" and "*" count as placeholders. They clear column a and column 253 of
            // the current row to DBNull.
            if (property.Value == "" || property.Value == "-1" || property.Value == "0" || property.Value == "*")
            {
                DataRow[a] = DBNull.Value;
                // Any failure to set column 253, for example on a table with fewer columns, is
                // only written to the console, and processing goes on.
                try
                {
                    DataRow[253] = DBNull.Value;
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            else
            {
                // Trim removes whitespace at both ends, so a length change means there is
                // whitespace around the value. The error names the first flow document, its child,
                // row number b and the column name.
                if (property.Value.Trim().Length != property.Value.Length)
                {
                    ShowError(currentContext.FlowdocItems[0].Name + currentContext.FlowdocItems[0].Child.Name + "  工程列表 序号为" + b + " 的列" + property.Name + "  行前含有空格符");
                }
            }
        }
        /// <summary>
        /// 后加：一个列中后边出现几个空格
        /// </summary>
        /// <param name="property"></param>
        private void ApplyPropertyOffset(ZaoJia_Property property, int a, int b)
        {
            // Same placeholder rule as ApplyPropertyRange: column a and column 253 are cleared to
            // DBNull.
            if (property.Value == "" || property.Value == "-1" || property.Value == "0" || property.Value == "*")
            {
                DataRow[a] = DBNull.Value;
                try
                {
                    DataRow[253] = DBNull.Value;
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            else
            {
                // Same whitespace test as ApplyPropertyRange, with a message about trailing
                // spaces.
                if (property.Value.Trim().Length != property.Value.Length)
                {
                    ShowError(currentContext.FlowdocItems[0].Name + currentContext.FlowdocItems[0].Child.Name + "  工程列表 序号为" + b + " 的列" + property.Name + "  行后含有空格符");
                }
            }
        }
        /// <summary>
        /// 后加：换行符处理（去掉）
        /// </summary>
        /// <param name="property"></param>
        private void ApplyPropertyDefaults(ZaoJia_Property property)
        {
            if (!string.IsNullOrEmpty(property.Value))
            {
                // CRLF is removed before a lone LF, so "a\r\nb\nc" becomes "abc". A lone CR is
                // kept.
                property.Value = property.Value.Replace("\r\n", "").Replace("\n", "");
            }
        }
        #region 从文件读取xml的内容，街区数据中临时还有替换固定数据的功能
        /// <summary>
        /// 从文件读取xml的内容，街区数据中临时还有替换固定数据的功能
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public string GetXmlFromFile(string file)
        {
            // Any exception, such as a missing file, a line that is not well-formed XML, or a
            // missing property, makes the method return null. Callers must treat null as failure.
            try
            {
                string str = "";
                int i = 0;
                using (StreamReader sr = new StreamReader(file, System.Text.Encoding.UTF8))
                {
                    String line;
                    // 逐行读取文件直到结尾
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Each line is parsed as its own XML document. The null resolver stops
                        // external entities and DTDs from being fetched.
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(line);
                        #region 临时用来替换补充
                        // The value patching runs only when the application base path contains
                        // "补充". Each Var in the line is found by table name and Reg code, and its
                        // Nvalue is overwritten.
                        if(currentDir.Contains("补充"))
                        {
                            ZaoJia_Property pro = new ZaoJia_Property();
                            // PapersType  PapersNumber   Handline
                            pro = ZaoJia_Property.PropertyItems.FirstOrDefault<ZaoJia_Property>(t => t.ColName == "PapersType");
                            XmlNode xn3 = doc.SelectSingleNode("//Table[@TableName='BaseInfo']/Row/Var[@Reg='[ffdddc]']");
                            if (xn3 != null && xn3.NodeType == XmlNodeType.Element)
                            {
                                // A null lookup result here would throw, which reaches the outer
                                // catch and ends in a null return.
                                if (!string.IsNullOrEmpty(pro.Value))
                                {
                                    XmlElement xn4 = (XmlElement)xn3;
                                    xn4.SetAttribute("Nvalue", pro.Value);
                                }
                            }
                            else
                            {
                                ShowError("记录基本信息 证件类型 的条数不为一条！请核实！");
                            }
                            pro = ZaoJia_Property.PropertyItems.FirstOrDefault<ZaoJia_Property>(t => t.ColName == "PapersNumber");
                            xn3 = doc.SelectSingleNode("//Table[@TableName='BaseInfo']/Row/Var[@Reg='[ffddf2]']");
                            if (xn3 != null && xn3.NodeType == XmlNodeType.Element)
                            {
                                if (!string.IsNullOrEmpty(pro.Value))
                                {
                                    XmlElement xn4 = (XmlElement)xn3;
                                    xn4.SetAttribute("Nvalue", pro.Value);
                                }
                                else
                                {
                                    ShowError("基本信息表 证件号码 的值必须为制作窗中选好的值！请核实！");
                                }
                            }
                            else
                            {
                                ShowError("记录基本信息 证件号码 的条数不为一条！请核实！");
                            }
                            pro = ZaoJia_Property.PropertyItems.FirstOrDefault<ZaoJia_Property>(t => t.ColName == "Handline");
                            xn3 = doc.SelectSingleNode("//Table[@TableName='BaseInfo']/Row/Var[@Reg='[f836]']");
                            if(xn3 != null && xn3.NodeType == XmlNodeType.Element)
                            {
                                if (!string.IsNullOrEmpty(pro.Value))
                                {
                                    XmlElement xn4 = (XmlElement)xn3;
                                    xn4.SetAttribute("Nvalue", pro.Value);
                                }
                                else
                                {
                                    ShowError("基本信息表 附加信息中的联系人 的值必须为制作窗中选好的值！请核实！");
                                }
                            }
                            else
                            {
                                ShowError("记录基本信息 附加信息中的联系人 的条数不为一条！请核实！");
                            }
                            // pro still holds the Handline property, so this Var and the ones
                            // after it all get the Handline value.
                            xn3 = doc.SelectSingleNode("//Table[@TableName='BaseInfo']/Row/Var[@Reg='[f847]']");
                            if (xn3 != null && xn3.NodeType == XmlNodeType.Element)
                            {
                                if (!string.IsNullOrEmpty(pro.Value))
                                {
                                    XmlElement xn4 = (XmlElement)xn3;
                                    xn4.SetAttribute("Nvalue", pro.Value);
                                }
                                else
                                {
                                    ShowError("基本信息表 单选:法定代表人 的值必须为制作窗中选好的值！请核实！");
                                }
                            }
                            else
                            {
                                ShowError("记录基本信息 单选:法定代表人 的条数不为一条！请核实！");
                            }
                            xn3 = doc.SelectSingleNode("//Table[@TableName='BaseInRelationInfo_RMDXListInfo']/Row/Var[@Reg='[f833]']");
                            if (xn3 != null && xn3.NodeType == XmlNodeType.Element)
                            {
                                if (!string.IsNullOrEmpty(pro.Value))
                                {
                                    XmlElement xn4 = (XmlElement)xn3;
                                    xn4.SetAttribute("Nvalue", pro.Value);
                                }
                                else
                                {
                                    ShowError("基本信息表 重大事件列表 详细描述 的值必须为制作窗中选好的值！请核实！");
                                }
                            }
                            else
                            {
                                ShowError("记录基本信息 重大事件列表 详细描述 的条数不为一条！请核实！");
                            }
                            xn3 = doc.SelectSingleNode("//Table[@TableName='PersonInRelationInfo_GLQKCQListInfo']/Row/Var[@Reg='[f23]']");
                            if (xn3 != null && xn3.NodeType == XmlNodeType.Element)
                            {
                                if (!string.IsNullOrEmpty(pro.Value))
                                {
                                    XmlElement xn4 = (XmlElement)xn3;
                                    xn4.SetAttribute("Nvalue", pro.Value);
                                }
                                else
                                {
                                    ShowError("基本信息表 管理情况列表 姓名 的值必须为制作窗中选好的值！请核实！");
                                }
                            }
                            else
                            {
                                ShowError("记录基本信息 管理情况列表 姓名 的条数不为一条！请核实！");
                            }
                            xn3 = doc.SelectSingleNode("//Table[@TableName='BaseInfo']/Row/Var[@Reg='[f842]']");
                            if (xn3 != null && xn3.NodeType == XmlNodeType.Element)
                            {
                                if (!string.IsNullOrEmpty(pro.Value))
                                {
                                    XmlElement xn4 = (XmlElement)xn3;
                                    xn4.SetAttribute("Nvalue", pro.Value);
                                }
                                else
                                {
                                    ShowError("基本信息表 附加信息中的固定电话 的值必须为制作窗中选好的值！请核实！");
                                }
                            }
                            else
                            {
                                ShowError("基本信息表 附加信息中的固定电话 的条数不为一条！请核实！");
                            }
                        }
                        #endregion
                        // InnerXml re-serializes the parsed line. Lines are appended with no
                        // separator.
                        str += doc.InnerXml;
                        // Looks up the data table for the current mdl. That table's Value decides
                        // whether this line counts toward totalLines or goes into _ProxyXml.
                        ZaoJia_DataTable table2 = ZaoJia_DataTable.DataTableItems.FirstOrDefault(t => t.Mid == mdl);
                        #region 临时6：将"标段（包）列表"数据表的line和currentline变成随机数
                        // For the listed agent codes, when the template table is flagged 1, the
                        // lines counter is set back to the current index.
                        if ("1000c0023,10001a167".Contains(_agentCode) && table2.TableName == "ZaoJia_TemplateHot" && Convert.ToInt32(table2.Value) == 1)
                        {
                            lines = i;
                        }
                        #endregion
                        #region 循环表
                        // 循环表
                        if (table2.Value != "1")
                        {
                            // i and lines both advance once per line. totalLines is their
                            // difference, taken from the lines counter the class keeps between
                            // calls.
                            totalLines = i - lines;
                        }
                        else
                        {
                            // The raw line text, not the re-serialized one, is appended to the
                            // shared _ProxyXml buffer.
                            _ProxyXml = _ProxyXml + line;
                        }
                        #endregion
                        lines++;
                        i++;
                    }
                }
                // The uppercasing runs after the whole file is read, and only for the current
                // agent's code.
                if (_agentCode == MyCurrentAgent.Agent.GCDBBM)
                {
                    //临时：将该代理机构的“标段表”中ValidateModel字段的值变为大写
                    DataRow["ValidateModel"] = DataRow["ValidateModel"].ToString().ToUpperInvariant();
                }
                return str;

            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #endregion
        #region 金额计算单位处理
        /// <summary>
        /// 金额计算单位处理
        /// </summary>
        /// <param name="property"></param>
        /// <param name="a"></param>
        private decimal ReadPropertyAmount(ZaoJia_Property property, string a)
        {
            // Scaling applies only to Dtype "201" values that are at least as long as
            // RegUnityScore. Anything else returns -1, and so do values outside the bounds, so -1
            // means no usable amount. A value that is not a number makes decimal.Parse throw.
            if (property.Dtype == "201" && property.Value.Length >= property.RegUnityScore.Length)
            {
                decimal pp = decimal.Parse(property.Value);

                decimal Me;
                //临时：上限读取默认值为0.0M
                if (!(property.RegUpper == null || property.RegUpper == "0.0"))
                {
                    Me = decimal.Parse(property.RegUpper);
                    if (pp > Me)
                    {
                        ShowError(currentContext.FlowdocItems[0].Name + currentContext.FlowdocItems[0].Child.Name + a + "大于上限数值未能处理");
                        return -1;
                    }
                }
                //临时：下限
                if (!(property.RegLower == null || property.RegLower == "0.0"))
                {
                    Me = decimal.Parse(property.RegLower);
                    if (pp < Me)
                    {
                        ShowError(currentContext.FlowdocItems[0].Name + currentContext.FlowdocItems[0].Child.Name + a + "小于下限数值未能处理！");
                        return -1;
                    }
                }
                // The value is scaled only when its text contains RegUnityScore. For example,
                // 25000 with Flag "W" is divided by 10000 and gives 2.5, and with Flag "G" it
                // becomes 2500000. An unknown flag returns the value unchanged.
                if (property.Value.Contains(property.RegUnityScore))
                {
                    if (property.Flag == "W")
                    {
                        pp /= 10000;
                        return pp;
                    }
                    else if (property.Flag == "Q")
                    {
                        pp /= 1000;
                        return pp;
                    }
                    else if (property.Flag == "E")
                    {
                        pp /= 100;
                        return pp;
                    }
                    else if (property.Flag == "B")
                    {
                        pp /= 1;
                        return pp;
                    }
                    else if (property.Flag == "S")
                    {
                        pp *= 10;
                        return pp;
                    }
                    else if (property.Flag == "G")
                    {
                        pp *= 100;
                        return pp;
                    }
                    else
                    {
                        return pp;
                    }
                }
                else
                {
                    return pp;
                }
            }
            return -1;
        }
        #endregion
        
        #region 和XML文件相关的方法
        /// <summary>
        /// 和XML文件相关的方法
        /// </summary>
        public string currentDir
        {
            // The application base directory. Paths below are appended straight after it, so the
            // base must end with a directory separator.
            get { return AppDomain.CurrentDomain.SetupInformation.ApplicationBase; }
        }
        public Assembly assElvaLio//批量加密导出pdf文件
        {
            // Loads the assembly from a fixed path under Resources on every access to this
            // property.
            get { return Assembly.LoadFrom(currentDir + @"Alvorio.Provice.ZenbeNo\Resources\电子标书组件\批量加密生成投标文件（中南标版）\Alvorio.Ribbon.ElvaLio.dll"); }

        }
        #endregion

        #region 文件验证
        /// <summary>
        /// Xsd验证方法  1:xloader模式 2:生成器模式
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool XsdValidate(string file, int markup)
        {
            try
            {
                // No ValidationEventHandler is set, so the first schema error throws while Read
                // runs. Reading to the end without an exception means the file is valid.
                XmlSchemaSet schemas = new XmlSchemaSet();
                schemas.Add(null, currentDir + @"Alvorio.Provice.ZenbeNo\Resources\ZNBDataXsd.xsd");
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = schemas;
                using (XmlReader validatingReader = XmlReader.Create(file, settings))
                {
                    while (validatingReader.Read())
                    {
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Explorer opens and the error is shown only for exceptions whose message contains
                // this phrase. Every failure returns false.
                if (ex.Message.Contains("文件中有错误"))
                {
                    if (markup == 2)
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = "explorer.exe";
                        // The folder path uses today's date and the tender project name, so it
                        // points at output written today. Markup 2 opens the 开标数据 subfolder; any
                        // other markup opens 招标数据.
                        process.StartInfo.Arguments = "\"" + currentDir + "Alvorio.Provice.ZenbeNo\\Resources\\" + "输出文件\\" + "数据编制文件\\" + "开标数据\\" + DateTime.Now.ToString(@"yyyy-MM-dd") + "\\" + KbAppDatas.BiaoDuanInfo.TenderProjectName + "\\" + "开标数据" + "\"";
                        process.Start();
                        ShowError(ex.Message);
                    }
                    else
                    {
                        Process process = new Process();
                        process.StartInfo.FileName = "explorer.exe";
                        process.StartInfo.Arguments = "\"" + currentDir + "Alvorio.Provice.ZenbeNo\\Resources\\" + "输出文件\\" + "数据编制文件\\" + DateTime.Now.ToString(@"yyyy-MM-dd") + "\\" + KbAppDatas.BiaoDuanInfo.TenderProjectName + "\\" + "招标数据" + "\"";
                        process.Start();
                        ShowError(ex.Message);
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// XSD检查
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool XsdCheck(string file, string Diqu, bool isZb)
        {
            try
            {
                string XsdFile = currentDir + @"Alvorio.Provice.ZenbeNo\Resources\ZNBDataXsd.xsd";
                if (isZb)
                {
                    // Segments 6 and 10 of the backslash-split path name the project and the
                    // subfolder. A shallower path throws, which ends in the outer catch and
                    // returns false.
                    string[] a = file.Split('\\');
                    // An existing "无Xsd过滤" folder for this project skips every check, and the
                    // method returns true.
                    if (!Directory.Exists(currentDir + @"Alvorio.Provice.ZenbeNo\Resources\输出文件\数据编制文件\招标数据\" + a[6] + "\\无Xsd过滤\\" + a[10] + "\\"))
                    {

                        // In markup 1 this combination of region and agent is refused with a
                        // message, and the file is not rewritten.
                        if (KbAppDatas.BiaoDuanInfo.MarkUp == 1 && Diqu != "1000c0001" && globalPath.Agent != "x0045d002" && globalPath.Agent != "x0000d002")
                        {
                            MessageBox.Show("选取的地区或模式不支持数据编制！请重新选择！");
                        }
                        else
                        {
                            #region 临时 电力部需要：按规范对表格栏不可为空的列进行处理
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.XmlResolver = null;
                            xmlDoc.Load(file);
                            // Only the first Table element, its first Row and that Row's Var
                            // children are examined.
                            XmlNode xn = xmlDoc.SelectSingleNode("descendant::Table");

                            if (xn != null && xn.NodeType == XmlNodeType.Element)
                            {
                                XmlNode xe = xn.SelectSingleNode("Row");
                                if (xe != null && xe.NodeType == XmlNodeType.Element)
                                {
                                    XmlNodeList xnl = xe.SelectNodes("Var");
                                    if (xnl != null)
                                    {
                                        int i = 1;
                                        foreach (XmlNode item in xnl)
                                        {
                                            if (item.NodeType == XmlNodeType.Element)
                                            {
                                                XmlElement xmlEle = (XmlElement)item;

                                                #region 乙方可用的判断
                                                string result = xmlEle.GetAttribute("Reg");
                                                RegIdentifier reg = RegIdentifier.RegItems.FirstOrDefault(t => t.Reg == result);
                                                // A Reg that matches no rule entry, on a column of
                                                // type 201 or 202 that is empty or "-1", is turned
                                                // into a plain column: 104 when the base path
                                                // contains "结算", otherwise 101, with its rule
                                                // attributes and value cleared.
                                                if (result == null || reg == null)
                                                {
                                                    if ((!string.IsNullOrEmpty(xmlEle.GetAttribute("ColType"))) && (xmlEle.GetAttribute("ColType") == "201" || xmlEle.GetAttribute("ColType") == "202") && (xmlEle.GetAttribute("Nvalue") == "" || xmlEle.GetAttribute("Nvalue") == "-1"))
                                                    {
                                                        if (currentDir.Contains("结算"))
                                                        {
                                                            xmlEle.SetAttribute("ColType", "104");
                                                        }
                                                        else
                                                        {
                                                            xmlEle.SetAttribute("ColType", "101");
                                                        }
                                                        xmlEle.SetAttribute("identify", "");
                                                        xmlEle.SetAttribute("Reg", "");
                                                        xmlEle.SetAttribute("Dtype", "0");
                                                        xmlEle.SetAttribute("Nvalue", "");
                                                    }
                                                }
                                                else
                                                {
                                                    // A known Reg takes its ColType, Dtype and Nvalue
                                                    // from the matching rule entry.
                                                    xmlEle.SetAttribute("ColType", reg.ColType);
                                                    xmlEle.SetAttribute("Dtype", reg.Dtype);
                                                    xmlEle.SetAttribute("Nvalue", reg.Nvalue);
                                                }
                                                #endregion
                                                i++;
                                                if (KbAppDatas.BiaoDuanInfo.MarkUp == 2)
                                                {
                                                    // In markup 2 this message appears once for each Var
                                                    // element, with i - 1 as that element's position.
                                                    MessageBox.Show("生成的文件支持招标；但只能导出到第" + (i - 1).ToString() + "个表格栏！请核实！");
                                                }
                                            }
                                        }  // foreach (XmlNode item in xnl) {
                                    } // if (xnl != null) {
                                } // if (xe != null && xe.NodeType == XmlNodeType.Element) {
                            } // if (xn != null && xn.NodeType == XmlNodeType.Element) {

                            byte[] results;

                            if(globalPath.Agent == "x0045d002")
                            {
                                // The edited document is encoded and written over the original
                                // file, replacing it.
                                results = new UTF8Encoding(false).GetBytes(xmlDoc.OuterXml);
                            }
                            else
                            {
                                results = new UTF8Encoding(true).GetBytes(xmlDoc.OuterXml);
                            }
                            using (FileStream fs = new FileStream(file, FileMode.Create))
                            {
                                fs.Write(results, 0, results.Length);
                                fs.Close();
                            }
                            #endregion
                        }

                        if (KbAppDatas.BiaoDuanInfo.MarkUp == 1)
                        {
                            Tool tool = null;
                            // The external Yanzheng check runs only in markup 1, outside region
                            // 1000c0001, and when the current agent is not x0000d002.
                            if (Diqu != "1000c0001" && ZaoJia_ZenbeNo.Subsystem.GetCurrentAgentInfo() != "x0000d002")
                            {
                                tool = new Tool();
                                //验证生成文件
                                string result = tool.Yanzheng(file, Diqu);
                                // Outside region 1002cht02, result "1" is a size failure. Agents
                                // x0045d002 and x0000d002 pass anyway.
                                if (result == "1" && Diqu != "1002cht02")
                                {
                                    if(globalPath.Agent != "x0045d002" && globalPath.Agent != "x0000d002")
                                    {
                                        MessageBox.Show("文件大小不符合要求，请向示例公司的维护工程师申请有关参数！");
                                        return false;
                                    }
                                }
                                // In region 1002cht02, any result other than "0" is a failure. The
                                // result text is always shown, but the two listed agents still go
                                // on.
                                if (result != "0" && Diqu == "1002cht02")
                                {
                                    MessageBox.Show("文件不符合要求，请向示例公司的维护工程师申请有关参数！");
                                    ShowError(result);
                                    if (globalPath.Agent != "x0045d002" && globalPath.Agent != "x0000d002")
                                    {
                                        return false;
                                    }
                                    
                                }
                                // Reached only when the checks above did not return false.
                                SplashScreenInfo(file);

                            }

                        }
                    }
                }
                else
                {
                    if (!Directory.Exists(currentDir + @"Alvorio.Provice.ZenbeNo\Resources\输出文件\数据编制文件\投标数据\" + file.Split('\\')[6] + "\\无Xsd过滤\\" + file.Split('\\')[10] + "\\"))
                    {
                        XmlSchemaSet schemas123 = new XmlSchemaSet();
                        schemas123.Add(null, XsdFile);
                        XmlReaderSettings settings123 = new XmlReaderSettings();
                        settings123.ValidationType = ValidationType.Schema;
                        settings123.Schemas = schemas123;
                        // This reader is not in a using block. A schema error throws on Read and
                        // goes to the catch, which shows the error and returns false.
                        XmlReader validatingReader123 = XmlReader.Create(file, settings123);
                        while (validatingReader123.Read())
                        {
                        }


                        // The tender branch uses TenderDataSection.MarkUp and the same region,
                        // agent and result rules as the bidding branch. It does not call
                        // SplashScreenInfo.
                        if (KbAppDatas.TenderDataSection.MarkUp == 1)
                        {
                            Tool tool = null;
                            if (Diqu != "1000c0001" && ZaoJia_ZenbeNo.Subsystem.GetCurrentAgentInfo() != "x0000d002")
                            {
                                tool = new Tool();
                                //验证生成文件
                                string result = tool.Yanzheng(file, Diqu);
                                if (result == "1" && Diqu != "1002cht02")
                                {
                                    if(globalPath.Agent != "x0045d002" && globalPath.Agent != "x0000d002")
                                    {
                                        ShowError();
                                        return false;
                                    }
                                    
                                }
                                if (result != "0" && Diqu == "1002cht02")
                                {
                                    ShowError(result);
                                    if (globalPath.Agent != "x0045d002" && globalPath.Agent != "x0000d002")
                                    {
                                        return false;
                                    }
                                    
                                }
                            }
                        }
                    }
                }
                // Reached when the checks passed or were skipped because the filter folder exists.
                return true;
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
                return false;
            }
        }
        #endregion

        #region 释放资源
        public void Dispose()
        {
            // Only suppresses finalization. No resources are released here.
            GC.SuppressFinalize(this);
        }
        #endregion
    }

}
