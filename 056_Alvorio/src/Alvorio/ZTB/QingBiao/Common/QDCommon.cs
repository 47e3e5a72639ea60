/*
 * Supplies the default behaviour behind QDBase's overridable steps for checking, converting and
 * calculating the QD files of a project. Most steps first look for an override: a configured value
 * from ComFunction, or a set `context.QDHandAreaPath`, which hands the whole step to
 * `ZtbQingBiaoProxy`. Otherwise they load a plug-in assembly by path and call its types through
 * reflection, or fall back to built-in tables chosen by XMType and BiaoDuanType. The shorter
 * overloads read XMType, BiaoDuanType and AreaName from `AlvoRioQD.GetProjectInfor()` and forward
 * to the full overload. Results are also written to shared `context` fields such as the QD
 * versions, `ZBDecryptQDPath` and `QDVersionDic`, which other code reads later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Xml;
using System.Reflection;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alvorio.ZTB.QingBiao.Common
{
    delegate void CallBack(int wXceedMessage, IntPtr lParam);

    /// <summary>
    /// Abstract base whose members are all concrete defaults; `QDCommonImp` at the end of the file
    /// derives from it without adding anything, so that class carries exactly these defaults.
    /// </summary>
    abstract class QDCommon : QDBase
    {
        #region 清标数据检查的虚方法
        /// <summary>
        /// 检查XML文件是否通过Xsd 格式审查
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode)
        {
            // A non-empty hand-area path sends the schema check to the proxy and skips the local
            // checker and the description plug-in entirely.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                // The NODE_VER lookup is stored on `context.CustomNode`, so it stays visible to
                // other code after this call, not only here.
                context.CustomNode = GetNodeByQDHashTable(XMLNodeName.NODE_VER);                
                ZtbQingBiaoProxy proxy = new ZtbQingBiaoProxy();
                QingBiaoInfo info;
                // When no node is configured, the fixed code "1000002" is passed instead; the same
                // literal is also sent by ConvertXML2PDF on its proxy path.
                if (string.IsNullOrEmpty(context.CustomNode))
                {
                    info = proxy.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, "1000002");
                }
                else
                {
                    info = proxy.CheckQDXSD(context.QDHandAreaPath, XmlFilePath, context.CustomNode);
                }
                // Any non-empty ErrorInfo is logged and raised as an exception, so on this path
                // the caller gets either `info.Message` or an exception, never an error string.
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                }
                return info.Message;
            }
            string strShowAreaName = null;
            // The local checker returns one message per failed item and, through the out
            // parameter, the area name used in the header below.
            List<string> list = new AlvorioXSDCheck.FileXSDCheck().CheckXSDFile(XmlFilePath, clsDiQu, clsProjectType, clsBiaoDuanType, XMLNodeName.NODE_VER, strUseZBTempCode, "", "", "", out strShowAreaName);

            // May be null; each message is then kept unchanged. When present, `GetReplace` is
            // invoked with a null target, so it must be static, and it receives "JIANCHA" plus the
            // message.
            MethodInfo methodXSDCheckDesc = GetXSDCheckDescMethod(AreaName);
            string strRetString = "";
            foreach (string pStr in list)
            {
                string tmpStr = pStr;
                if (methodXSDCheckDesc != null)
                {
                    tmpStr = methodXSDCheckDesc.Invoke(null, new object[] {"JIANCHA",tmpStr }).ToString(); 
                } 
                  
                // Every message, including the last, ends with CRLF; for example ["a", "b"]
                // becomes "a\r\nb\r\n".
                strRetString = strRetString + tmpStr + "\r\n";
            }
            
            // An empty list yields "" with no header, so callers can treat an empty string as a
            // file that produced no messages.
            if (strRetString != "") 
            {
                strRetString = strShowAreaName + "符合以下锁定内容要求:\r\n" + strRetString;
            }

            return strRetString;
        }
         
        /// <summary>
        /// 检查XML文件是否通过Xsd 格式审查
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string CheckQDXML(string AreaName, string XmlFilePath)
        {
            // The area comes from `context.XSDCheckArea`; the project type, BiaoDuan type and
            // template code come from the current project info.
            return CheckQDXML(AreaName, XmlFilePath, AlvoRioQD.context.XSDCheckArea, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType, AlvoRioQD.GetProjectInfor().UseZBTempCode);
        }
        #endregion
        #region 清标数据转PDF的虚方法

        /// <summary>
        /// Returns the `GetReplace` method of a per-area plug-in, or null when the DLL, the type or
        /// the method cannot be found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodInfo GetXSDCheckDescMethod(string AreaName)
        {
            // Looks in CommonDll\{AreaName}.dll first, then in
            // ZtbClient\QingBiao\{AreaName}\{project AreaName}.dll. The second path uses the
            // parameter as the folder and the project's AreaName as the file name.
            string XSDCheckDescDllPath = Application.StartupPath + @"\CommonDll\" + AreaName + ".dll";
            //判断地区规范文本锁定内容是否有差异性
            if (!File.Exists(XSDCheckDescDllPath))
            {
                XSDCheckDescDllPath = Application.StartupPath + @"\ZtbClient\QingBiao\" + AreaName + @"\" + AlvoRioQD.GetProjectInfor().AreaName + ".dll";
            }
            if (!File.Exists(XSDCheckDescDllPath))
            {
                return null;
            }
            var assembly = Assembly.LoadFile(XSDCheckDescDllPath);
            if (assembly == null)
            {
                return null;
            }
            // The type name is fixed, so a plug-in DLL that lacks this exact namespace and class
            // gives null rather than an error.
            Type c = assembly.GetType("XSDCheckTitleDescDLL.XSDCheckTitleDesc");
            if (c == null)
            {
                return null;
            }
            // Looked up by name only; the caller supplies two arguments, a mode string and a
            // message.
            MethodInfo convertMeth = c.GetMethod("GetReplace");
            return convertMeth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null)
        {
            // On the proxy path, obj, tp, AreaName and ExtFile are not used; the area comes from
            // `context.XSDCheckArea` and is sent with the fixed code "1000002", an empty string
            // and 12000.
            if (!string.IsNullOrEmpty(context.QDHandAreaPath))
            {
                QingBiaoInfo info = new ZtbQingBiaoProxy().ConvertTELLANO(context.QDHandAreaPath, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, context.XSDCheckArea, "1000002", "", 12000);
                if (!string.IsNullOrEmpty(info.ErrorInfo))
                {
                    Golobal.Log.Error(info.ErrorInfo);
                    throw new Exception(info.ErrorInfo);
                } 
            }
            else
            {
                // Prefers a plug-in overload taking eight strings. AreaName is passed in both the
                // first and the last position, matching the parameter list noted at the end of
                // this line.
                MethodInfo ConvertMeth = tp.GetMethod("ConvertXML2PDF", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) });//(string AreaName, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName)
                if (ConvertMeth != null)
                {
                    ConvertMeth.Invoke(obj, new object[] { AreaName, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, XMType, BiaoDuanType, AreaName });
                }
                else
                {
                    // Fallback for plug-ins without the eight-string overload: the method is found
                    // by name and called with only the first five values, so XMType and
                    // BiaoDuanType are dropped.
                    ConvertMeth = tp.GetMethod("ConvertXML2PDF");
                    ConvertMeth.Invoke(obj, new object[] { AreaName, XMLPath, SMPDFFile, CoverPDFFile, OutPDF });
                }
             }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ConvertXML2PDF(object obj, Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string[] ExtFile = null)
        {
            // Unlike the CheckQDXML overload, this one takes AreaName from the project info rather
            // than from the context.
            ConvertXML2PDF(obj, tp, XMLPath, SMPDFFile, CoverPDFFile, OutPDF, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType, AlvoRioQD.GetProjectInfor().AreaName, ExtFile);
        }

       [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // Reports import progress only when an `importProcess` handler is assigned; with none,
            // the call does nothing.
            if (importProcess != null)
            {
                importProcess(stepName, percent, stepUserTime);
            }
        }


       [MethodImpl(MethodImplOptions.NoInlining)]
       internal void QingBiaoProgressBar(string StepName, string DWName, string DWGCName, int process)
       {
           // Same pattern for calculation progress: forwarded to `qbProcess` only when a handler
           // is assigned.
           if (qbProcess != null)
           {
               qbProcess(StepName, DWName, DWGCName, process);
           }
       }


       /// <summary>
       /// Runs the calculation either through the proxy or through three reflected plug-in classes
       /// that share one Database and DbConnection. The plug-in calls run in order: cost data read
       /// and save, the addendum, QB table reads, then the saved result and the report.
       /// </summary>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public override void CallQDCheck(string PDFWriterDllPath, string QBDllPath, DbConnection conn, Database db, string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
       {
           if (!string.IsNullOrEmpty(context.QDHandAreaPath))
           {
               //释放连接 否者 清标计算时 会卡死在计算 然后导致清标报表计算完 显示有2条清标记录数据。
               conn.Close();
               // On the proxy path, the review data file is always TemplateTmpPath\OcxData plus
               // the fixed file name; BDQDXML, DQInfo and both DLL paths are not used.
               string pingbiaoXML = context.TemplateTmpPath + @"\OcxData\各子标评标办报表数据.xml";
               QingBiaoInfo info = new ZtbQingBiaoProxy().DoQingBiao(context.QDHandAreaPath, ZBQDXML, TBQDXML, pingbiaoXML, "");
               if (!string.IsNullOrEmpty(info.ErrorInfo))
               {
                   Golobal.Log.Error(info.ErrorInfo);
                   throw new Exception(info.ErrorInfo);
               }
               return;
           }

           // TBQDXML is replaced by the file that ComFunction.GetEconTBFile returns, and that
           // file's bytes are saved below; ZBQDXML and BDQDXML are read as given.
           TBQDXML = ComFunction.GetEconTBFile(TBQDXML);
           //生成数据源
           var assembly = Assembly.LoadFile(PDFWriterDllPath);
           Type c = assembly.GetType("PDFWriter.PDFWriter");
           object p = Activator.CreateInstance(c);
           EventInfo eventInfo = c.GetEvent("logEvent");

           // Binds this object's non-public instance `Log` method to the plug-in's `logEvent`.
           // `Log`'s signature must fit the event's handler type, or `Delegate.CreateDelegate`
           // throws before any data is read.
           MethodInfo methodLog = this.GetType().GetMethod("Log", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
           Delegate d = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, methodLog);
           eventInfo.AddEventHandler(p, d);
           //招标清单综合项目表
           c.GetProperty("StrSet_DQInfo").SetValue(p, DQInfo, null);

           // Each Do_ReadAreaCOSTData runs before its matching Do_SaveAreaCOSTData on the same
           // instance. The save receives the whole TB file as a byte array plus the project type
           // and BiaoDuan type.
           c.GetMethod("Do_ReadAreaCOSTData", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) }).Invoke(p, new object[] { TBQDPath, TbType, db, conn });
           c.GetMethod("Do_SaveAreaCOSTData", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(p, new object[] { prjId, bulName, bidderName, File.ReadAllBytes(TBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
           //补遗
           if (!string.IsNullOrEmpty(BDQDXML))
           {
               // The addendum reuses the same PDFWriter instance and resets DQInfo before reading.
               // It reads from BDQDPath and BDQDType and saves under bdName instead of bulName.
               c.GetProperty("StrSet_DQInfo").SetValue(p, DQInfo, null);//招标清单补遗表
               c.GetMethod("Do_ReadAreaCOSTData", new Type[] { typeof(string), typeof(string), typeof(Database), typeof(DbConnection) }).Invoke(p, new object[] { BDQDPath, BDQDType, db, conn });
               c.GetMethod("Do_SaveAreaCOSTData", new Type[] { typeof(string), typeof(string), typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(p, new object[] { prjId, bdName, bidderName, File.ReadAllBytes(BDQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType });
           }

           //清标
           c = assembly.GetType("AlvoRioZtbQBPDFWriter.AlvoRioZtbQBPDFWriter");
           // The second writer class comes from the same PDFWriterDllPath assembly; it is a new
           // instance, so `Log` is attached to its own `logEvent` again.
           p = Activator.CreateInstance(c);
           EventInfo eventInfo1 = c.GetEvent("logEvent");

           methodLog = this.GetType().GetMethod("Log", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
           d = Delegate.CreateDelegate(eventInfo1.EventHandlerType, this, methodLog);
           eventInfo1.AddEventHandler(p, d);
           //清标表格中结算金额单位
           c.GetProperty("StrSet_DQInfo").SetValue(p, DQInfo, null);
           //计算清标表格
           c.GetMethod("Do_ReadTBData", new Type[] { typeof(string), typeof(Database), typeof(DbConnection) }).Invoke(p, new object[] { prjId, db, conn });
           // TB data for prjId is read first, then the ZB file's raw bytes, both on the shared
           // connection before any calculation starts.
           c.GetMethod("Do_ReadAreaQBData", new Type[] { typeof(string), typeof(byte[]), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(p, new object[] { prjId, File.ReadAllBytes(ZBQDXML), db, conn, AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType});

           //QBDllPath 清标计算dll
           var asm = Assembly.LoadFile(QBDllPath);
           // The calculator comes from a separate assembly at QBDllPath. Its results are saved
           // with SaveCalculateResult before BuildBaoGao builds the report from ZBQDType, bulName
           // and bidderName.
           Type tp = asm.GetType("AlvorioQDMethods.QBCalculate");
           object calc = Activator.CreateInstance(tp);
           EventInfo eventQB = tp.GetEvent("logEvent");
           MethodInfo qbLog = this.GetType().GetMethod("Log", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
           Delegate qbDel = Delegate.CreateDelegate(eventQB.EventHandlerType, this, qbLog);
           eventQB.AddEventHandler(calc, qbDel);
           tp.GetMethod("SaveCalculateResult", new Type[] { typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(calc, new object[] { prjId, db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType }); //prjId 项目编码
           tp.GetMethod("BuildBaoGao", new Type[] { typeof(string), typeof(string),typeof(string), typeof(Database), typeof(DbConnection), typeof(string), typeof(string) }).Invoke(calc, new object[] { ZBQDType, bulName, bidderName, db, conn, DQInfo, AlvoRioQD.GetProjectInfor().XMType });
       }
        #endregion

        #region  划段的虚方法
       [MethodImpl(MethodImplOptions.NoInlining)]
       public override string GenDQTable(string dllPath, string qdPath, string XMType = "")
       {
           // An empty ComFunction.GetEconGCInfo() hands the whole job to the DLL-based generator.
           // Otherwise the configuration drives a direct scan of the XML file.
           string evdebexConfig = ComFunction.GetEconGCInfo();
           if (string.IsNullOrEmpty(evdebexConfig))
           {
               return GenDQTableByElvaLio(dllPath, qdPath, XMType);
           }
           DataTable dt = new DataTable("List");
           string listData = "";
           string rcd = "";
           dt.Columns.Add(new DataColumn("number"));
           dt.Columns.Add(new DataColumn("title"));
           dt.Columns.Add(new DataColumn("desc"));

           // The configuration is "element|titleAttribute|descAttribute". For example,
           // "Item|Name|Desc" makes every <Item> element a row numbered 1, 2, 3… with its Name and
           // Desc attributes. At least three parts are needed, or indexing conds[1] or conds[2]
           // fails on the first match.
           string[] conds = evdebexConfig.Split('|');
           XmlReader reader = XmlReader.Create(qdPath);
           listData = "var List=";
           // A fixed identifier that is embedded verbatim in the returned script text.
           rcd = "585eb95e-c286-435e-a298-fec7bd0ea62f";
           int num = 0;
           //遍历xml 文件
           while (reader.Read())
           {
               // Only start elements with the configured name count; attributes of other elements
               // and text nodes are ignored.
               if (reader.NodeType == XmlNodeType.Element
               && reader.Name == conds[0])
               {
                   num = num + 1;
                   DataRow dr1 = dt.NewRow();
                   dr1["number"] = num.ToString();
                   dr1["title"] = reader.GetAttribute(conds[1]);
                   dr1["desc"] = reader.GetAttribute(conds[2]);
                   dt.Rows.Add(dr1);
               }
           }
           reader.Close();

           // The result is the text "var List=;var rcd='…';" followed directly by the JSON of the
           // table, which has the columns number, title and desc.
           return listData + ";var rcd='" + rcd + "';" + JSONHelper.JsonSerializer(dt);
       }

       [MethodImpl(MethodImplOptions.NoInlining)]
       public string GenDQTableByElvaLio(string dllPath, string qdPath, string XMType = "")
       {
           // Calls `DetailInfoDialog.GenDQTable` in the plug-in with XMType first and the file
           // path second, the reverse of this method's own parameter order.
           var assembly = Assembly.LoadFile(dllPath);
           Type type = assembly.GetType("DetailInfoDialog.DetailInfoDialog");
           object obj = Activator.CreateInstance(type);
           return type.GetMethod("GenDQTable", new Type[] { typeof(string), typeof(string) }).Invoke(obj, new object[] { XMType, qdPath }).ToString();
       }
        #endregion

        #region 清标文件的虚方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Dictionary<string, string[]> GetQDHashTable
            (string XMType, string BiaoDuanType, string ZBQDPath = "")
        {
            // A non-empty table from ComFunction wins outright. Otherwise entries are added to
            // that same dictionary instance, and ZBQDPath is not consulted.
            Dictionary<string, string[]> hashValue = ComFunction.GetQDHashTable();
            if (hashValue.Count > 0)
            {
                return hashValue;
            }

            // Built-in entries exist only for the ZHENGTI BiaoDuan type of three project types.
            // Any other combination returns the empty dictionary. Each entry maps a node constant
            // to two XPath expressions.
            if (XMType == XMTypeEnum.JiDianGongChengBuTong && BiaoDuanType == BiaoDuanTypeEnum.ZHENGTI)
            {
                hashValue.Add(NODE_ZONGYING, new string[] { "/RootQD/QDInfo/@LRDW_Value", "/RootQD/@SPNode" });
            }
            else if (XMType == XMTypeEnum.JianZhuGongChengBuTong && BiaoDuanType == BiaoDuanTypeEnum.ZHENGTI) //建筑工程
            {
                hashValue.Add(NODE_JINE, new string[] { "/RootQD/SumInfo/@BZJ_Taxing", "/RootQD/QDInfo/@LRDW_Value" });
                hashValue.Add(NODE_HETONGTIME, new string[] { "/RootQD/QDInfo/@HTJHGQ", "/RootQD/QDInfo/@LRDW_Value" });
                hashValue.Add(NODE_FENBUTIME, new string[] { "/RootQD/QDInfo/@FWFPGQZC", "/RootQD/QDInfo/@LRDW_Value" });
                hashValue.Add(NODE_LEIJITIME, new string[] { "/RootQD/QDInfo/@LJJBZ", "/RootQD/QDInfo/@LRDW_Value" });
            }
            else if (XMType == XMTypeEnum.HuoWuMaoYi && BiaoDuanType == BiaoDuanTypeEnum.ZHENGTI) //货物贸易
            { 
                hashValue.Add(NODE_JINE, new string[] { "/RootQD/QDInfo/@JGZJCSZZJ", "/RootQD/QDInfo/@LRDW_Value" });
                hashValue.Add(NODE_HETONGTIME, new string[] { "/RootQD/QDInfo/@HTEXSGQ", "/RootQD/QDInfo/@LRDW_Value" });
                hashValue.Add(NODE_FENBUTIME, new string[] { "/RootQD/QDInfo/@SBGQZC", "/RootQD/QDInfo/@LRDW_Value" });
                hashValue.Add(NODE_LEIJITIME, new string[] { "/RootQD/QDInfo/@LJJBZ", "/RootQD/QDInfo/@LRDW_Value" });
                hashValue.Add(NODE_ZONGYING, new string[] { "/RootQD/QDInfo/@LRDW_Value", "/RootQD/@SPNode" });
            }
            return hashValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Dictionary<string, string[]> GetQDHashTable(string ZBQDPath = "")
        {
            return GetQDHashTable(AlvoRioQD.GetProjectInfor().XMType, AlvoRioQD.GetProjectInfor().BiaoDuanType, ZBQDPath);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetEconTBFileFilter(string EconTBFileFilter, string XMType, string ZBQDPath = "")
        {
            // A configured filter wins. Otherwise the value is a FileDialog filter of
            // "description|pattern" pairs: two project types get ECONZB patterns, and every other
            // type gets the caller's filter unchanged.
            string result = ComFunction.GetQDFilter();
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            if (XMType == XMTypeEnum.JiDianGongChengBuTong)
            {
                result = "ECONZB Files|*.ECONZBBTG;*.ECONZB|ECONZBBTG 文件 (*.ECONZBBTG)|*.ECONZBBTG|ECONZB 文件 (*.ECONZB)|*.ECONZB";
            }
            else if (XMType == XMTypeEnum.JianZhuGongChengBuTong)
            {
                result = "ECONZB Files|*.ECONZB|ECONZB 文件 (*.ECONZB)|*.ECONZB";
            }
            else
            {
                result = EconTBFileFilter;
            }
            return result;
            

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetEconZBFileFilter(string orgEconZBFileFilter,string XMType, string ZBQDPath = "")
        {
            // Same precedence as the TB filter but reads the ZB configuration; the built-in
            // strings for the two project types are identical to the TB ones.
            string result = ComFunction.GetZBQDFilter();
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            if (XMType == XMTypeEnum.JiDianGongChengBuTong)
            {
                result = "ECONZB Files|*.ECONZBBTG;*.ECONZB|ECONZBBTG 文件 (*.ECONZBBTG)|*.ECONZBBTG|ECONZB 文件 (*.ECONZB)|*.ECONZB";
            }
            else if (XMType == XMTypeEnum.JianZhuGongChengBuTong)
            {
                result = "ECONZB Files|*.ECONZB|ECONZB 文件 (*.ECONZB)|*.ECONZB";
            }
            else
            {
                result = orgEconZBFileFilter;
            }
            return result;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetEconTBFileFilter(string EconTBFileFilter, string ZBQDPath = "")
        {
            return GetEconTBFileFilter(EconTBFileFilter, AlvoRioQD.GetProjectInfor().XMType, ZBQDPath);
        }



        /// <summary>
        /// Finds the version of a QD file and the path to read it from. The version is stored in
        /// one context slot chosen by econ: TB goes to TBQDVersion, QD to NormalQDVersion, and
        /// every other value, including the default ZB, to ZBQDVersion. The returned string is
        /// always the value stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetQDVersion(string QDPath, out string FinalQDPath, TBContext.Econ econ = TBContext.Econ.ZB)
        {
            string strTmpPath;
            FinalQDPath = QDPath;
            // Detects the file's storage type; for extracted kinds, strTmpPath receives the path
            // of the temporary file.
            TBContext.EconType econType = ComFunction.XmlReaderGetQDType(QDPath, out strTmpPath);
            // DotZLib files are read from the extracted path whatever the project type; this
            // branch does not update ZBDecryptQDPath.
            if (econType == TBContext.EconType.DotZLib)
            {
                string version = GetQDXmlVersion(strTmpPath);
                FinalQDPath = strTmpPath;
                if (econ == TBContext.Econ.TB)
                {
                    context.TBQDVersion = version;
                }
                else if (econ == TBContext.Econ.QD)
                {
                    context.NormalQDVersion = version;
                }
                else
                {
                    context.ZBQDVersion = version;
                }
                return version;
            }
            // The branch depends on the current project's XMType, not on anything passed in.
            switch (AlvoRioQD.GetProjectInfor().XMType)
            {
                case XMTypeEnum.JiDianGongChengBuTong: //机电工程
                    {
                        // Only mdb files take this branch: the version is just the enum name
                        // "mdb". Other storage types are read as XML through the default branch
                        // using the original path.
                        if (econType != TBContext.EconType.mdb)
                        {
                            goto default;
                        }
                        if (econ == TBContext.Econ.TB)
                        {
                            context.TBQDVersion = econType.ToString();
                        }
                        else if (econ == TBContext.Econ.QD)
                        {
                            context.NormalQDVersion = econType.ToString();
                        }
                        else
                        {
                            context.ZBQDVersion = econType.ToString();
                        }
                        return econType.ToString();
                    }
                case XMTypeEnum.JianZhuGongChengBuTong: //建筑工程
                    {
                        string strTmpFile = "";
                        // An Unknown type is retried as an OCXZip extraction. Any failure is
                        // swallowed and leaves strTmpFile empty, so the original path is used.
                        if (econType == TBContext.EconType.Unknown)
                        {
                            try
                            {
                                strTmpFile = ComFunction.GetEconTBFile(TBContext.EconType.OCXZip, QDPath);
                            }
                            catch
                            {
                            }
                        }
                        else if (econType == TBContext.EconType.dat)
                        {
                            // dat files are not opened; their version is always the literal
                            // "Unknown".
                            var version = "Unknown";
                            if (econ == TBContext.Econ.TB)
                            {
                                context.TBQDVersion = version;
                            }
                            else if (econ == TBContext.Econ.QD)
                            {
                                context.NormalQDVersion = version;
                            }
                            else
                            {
                                context.ZBQDVersion = version;
                            }
                            return version;
                        }
                        else if (econType == TBContext.EconType.OCXZip)
                        {
                            strTmpFile = strTmpPath;
                        }
                        // File.Exists("") is false, so every case here without an extracted file
                        // keeps QDPath as the final path.
                        FinalQDPath = File.Exists(strTmpFile) ? strTmpFile : QDPath;
                        goto default;
                    }
                default:
                    {
                        // Every path reaching the default branch records the file it read as
                        // ZBDecryptQDPath, whatever econ is.
                        string version = GetQDXmlVersion(FinalQDPath);
                        context.ZBDecryptQDPath = FinalQDPath;
                        if (econ == TBContext.Econ.TB)
                        {
                            context.TBQDVersion = version;
                        }
                        else if (econ == TBContext.Econ.QD)
                        {
                            context.NormalQDVersion = version;
                        }
                        else
                        {
                            context.ZBQDVersion = version;
                        }
                        return version;
                    }
            }
        }
        /// <summary>
        /// Reads one version per "AttVersion_" entry of the configured attribute table and
        /// publishes them all to `context.QDVersionDic`. It then returns the entry selected by
        /// GetVersionType, or else the first non-empty one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetQDXmlVersion(string xmlPath)
        {
            string version = "";
            string defaultVersion = "";
            Dictionary<string, string> dictVersionAttr = ComFunction.GetQDVersionAttr();
            // The value under the "QD" key is the fallback used when reading an attribute fails;
            // with no such key the fallback is empty.
            if (dictVersionAttr.ContainsKey(TBContext.Econ.QD.ToString()))
            {
                defaultVersion = dictVersionAttr[TBContext.Econ.QD.ToString()];
            }

            Dictionary<string, string> qdVersionDic = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> pair in dictVersionAttr)
            {
                if (pair.Key.Contains("AttVersion_"))
                {
                    // Each entry's value is "element|attribute", and a new reader is opened for
                    // every entry. A value without '|' or a failed read falls into the catch and
                    // records the fallback.
                    XmlReader reader = XmlReader.Create(xmlPath);
                    try
                    {
                        version = ComFunction.XmlReaderGetAttribute(reader, pair.Value.Split('|')[0], pair.Value.Split('|')[1]);
                    }
                    catch
                    {
                        version = defaultVersion;
                    }
                    reader.Close();
                    qdVersionDic.Add(pair.Key, version);
                }
            }
            // The dictionary is published even when no entry matched, which replaces any earlier
            // content with an empty set.
            AlvoRioQD.context.QDVersionDic = qdVersionDic;
            // With GetVersionType set, "AttVersion_" + that type must be one of the keys read
            // above, or the indexer throws KeyNotFoundException.
            if (!string.IsNullOrEmpty(AlvoRioQD.context.GetVersionType))
            {
                version = qdVersionDic["AttVersion_" + AlvoRioQD.context.GetVersionType];
            }
            else
            {
                // Takes the first non-empty value in enumeration order. If every entry is empty,
                // or there are none, the result is "".
                foreach (KeyValuePair<string, string> pair in qdVersionDic)
                {
                    if (!string.IsNullOrEmpty(pair.Value))
                    {
                        version = pair.Value;
                        break;
                    }
                }
            }
            return version;
        }
        #endregion
        #region 清标文件检查
        /// <summary>
        /// Default import check: it ignores both paths and returns an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string QDImportCheck(string XMLPath, string ZBQDPath = "")
        {
           return "";
        }
        #endregion

        #region 检查招标和投标企业的数据
        /// <summary>
        /// Default extra check: it ignores both paths and always reports success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool QDExtCheck(string XMLPath, string ZBQDPath = "")
        {
            return true;
        }
        #endregion

        #region  增加获取标段原始Xml文件的虚方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetOrgEconTBFile(string econPath)
        {
            // Both GetOrgEconTBFile and GetOrgEconXml return ComFunction.GetEconTBFile(econPath),
            // so by default they give the same result.
            return ComFunction.GetEconTBFile(econPath);
        }
         
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetOrgEconXml(string econPath) 
        {
            return ComFunction.GetEconTBFile(econPath);
        }
        #endregion

        #region 获取Tips

        /// <summary>
        /// Tips come from ComFunction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetQDTips()
        {
            return ComFunction.GetTips();
        }
        #endregion

        #region 新版本清标区域
        /// <summary>
        /// Node values come from ComFunction's configured table; CheckQDXML uses this method to
        /// read NODE_VER.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetNodeByQDHashTable(string nodeName)
        {
            return ComFunction.GetQDHashTableByNode(nodeName);
        }
         #endregion

    }

    /// <summary>
    /// Concrete class with no members of its own, so it has every default defined in QDCommon
    /// above.
    /// </summary>
    class QDCommonImp : QDCommon
    {
    }
}
