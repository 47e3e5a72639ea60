/*
 * Runs a format check on Word documents through an external assembly loaded by reflection, and
 * returns the findings as a string-only DataTable. The constructor fixes three things before any
 * check can run: the assembly path, a temp directory (created if missing), and a template file,
 * which it copies into that directory. CheckFormat validates the inputs and converts each document
 * to PDF, storing the results in the shared _pdfPath array. It then serializes an AnBiaoJson
 * payload, choosing the JSON or TXT route by the template's extension, and calls the component's
 * CheckFormat method. Results are read back from a result_checkformat_tmp.db SQLite file in the
 * directory passed as resultPath. Conversion must run before serialization, because the payload
 * reads _pdfPath when it is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.Data;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 安标格式化检测服务类
    /// </summary>
    public class AnBiaoCheckerService
    {
        #region Fields
        /// <summary>
        /// Path of the template copy inside the temp directory. The constructor throws unless this
        /// file exists at construction time, and its extension later selects the JSON or TXT route.
        /// </summary>
        private string _anbiaoFormatPath;
        /// <summary>
        /// Serves as the destination for template and document copies, as the resultPath sent to
        /// the component, and as the folder where the result database is read.
        /// </summary>
        private string _tempPath;
        /// <summary>
        /// Parallel to the input array, index by index. It is rebuilt on every check, and an empty
        /// string marks a document that has no usable PDF.
        /// </summary>
        private string[] _pdfPath;
        /// <summary>
        /// Existence of this file is not checked here. A missing assembly only surfaces when
        /// Assembly.LoadFrom runs during a check.
        /// </summary>
        private string _dllPath;
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="anbiaoFormatPath">安标格式文件路径，如果为空则从项目文件信息中获取</param>
        /// <param name="tempPath">临时文件目录，如果为空则使用默认临时目录</param>
        public AnBiaoCheckerService(string anbiaoFormatPath = null, string tempPath = null)
        {
            _dllPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnBiao_CheckFormat.dll");

            // 设置临时目录
            if (string.IsNullOrEmpty(tempPath))
            {
                // A null or empty argument falls back to the shared context's template temp path.
                tempPath = global.TBContext.Instance.TemplateTmpPath;
            }
            _tempPath = tempPath;

            // 确保临时目录存在
            if (!Directory.Exists(_tempPath))
            {
                // CreateDirectory also creates any missing parent folders. The directory must
                // exist before the template copy below writes into it.
                Directory.CreateDirectory(_tempPath);
            }

            // 设置安标格式文件路径
            if (string.IsNullOrEmpty(anbiaoFormatPath))
            {
                // GetAnBiaoFormatPath copies into _tempPath, so _tempPath has to be assigned
                // before this call.
                anbiaoFormatPath = GetAnBiaoFormatPath();
            }

            // Both a caller-supplied path and a looked-up path are checked here. A null lookup
            // result produces the message with nothing after the colon.
            if (string.IsNullOrEmpty(anbiaoFormatPath) || !File.Exists(anbiaoFormatPath))
            {
                throw new FileNotFoundException("安标格式文件不存在: " + anbiaoFormatPath);
            }

            _anbiaoFormatPath = anbiaoFormatPath;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// 获取安标格式文件路径
        /// </summary>
        private string GetAnBiaoFormatPath()
        {
            string filePath = null;
            // 尝试从项目文件信息中获取
            string fileSerialName;
            // The serial number of the 'OCRJsonFile' file type is passed to the path lookup below.
            int GCFileType1 = global.TBContext.Instance.ProjectFileInfo.ExecuteToInt("select SerialNum from oo_filetype where filetype='OCRJsonFile'", null);
            filePath = global.TBContext.Instance.ProjectFileInfo.GetFilePathByFileType("filetype='OCRJsonFile'", out fileSerialName, GCFileType1);
            // File.Exists returns false for a null path, so a missing project entry falls through
            // to the first bundled template.
            if (!File.Exists(filePath))
            {
                // 尝试从软件目录获取
                filePath = Application.StartupPath + "\\" + global.TBContext.Instance.BasicDB.SoftWareArea + "\\安标自然来-重庆\\checkformat_驾驶室顶GGSCDD01_王明02.docx.json";
            }
            // Second fallback. Its .txt extension later sends the check down the TXT route instead
            // of the JSON one.
            if (!File.Exists(filePath))
            {
                // 尝试从软件目录获取
                filePath = Application.StartupPath + "\\" + global.TBContext.Instance.BasicDB.SoftWareArea + "\\安标自然来-银川2026\\checkformat_单向锁.docx.txt";
            }
            // The first source that exists wins: project file record, then bundled .json, then
            // bundled .txt.
            if (File.Exists(filePath))
            {
                // 复制到临时目录
                string tempFilePath = _tempPath + "\\checkformat_tmp" + Path.GetExtension(filePath);
                // The copy keeps the source extension, so CheckFormat's ".json" test still works
                // on it; for example a .json source becomes <temp>\checkformat_tmp.json. Passing
                // true overwrites a copy left by an earlier instance.
                File.Copy(filePath, tempFilePath, true);
                return tempFilePath;
            }

            // A null return makes the constructor throw FileNotFoundException.
            return null;
        }

        /// <summary>
        /// 执行安标格式检测
        /// </summary>
        /// <param name="wordFilePaths">待检测的 Word 文件路径数组</param>
        /// <returns> 检测结果 DataTable</returns>
        public DataTable CheckFormat(string[] wordFilePaths)
        {
            // A null or empty list is rejected before any conversion or component call takes
            // place.
            if (wordFilePaths == null || wordFilePaths.Length == 0)
            {
                throw new ArgumentException("待检测的文件列表不能为空");
            }

            // 验证文件存在性
            foreach (string filePath in wordFilePaths)
            {
                // Every path must exist. The first missing one aborts the whole check before any
                // output is produced.
                if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                {
                    throw new FileNotFoundException("待检测的文件不存在: " + filePath);
                }
            }

            // 检测是JSON格式 还是 TXT格式
            if (_anbiaoFormatPath.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
            {
                // The JSON-template route sends MethodName "Check" and adds the list of unit
                // names.
                CheckFormatWithJson(wordFilePaths);
            }
            else
            {
                // Any other extension, .txt included, sends MethodName "CheckFormat" without the
                // unit list.
                CheckFormatWithTxt(wordFilePaths);
            }

            // 返回检测结果
            return GetCheckPointResult();
        }

        /// <summary>
        /// 调用检测组件
        /// </summary>
        /// <param name="checkFilePath">待检测文件路径</param>
        private void CheckFormatWithJson(string[] checkFilePath)
        {
            try
            {
                // Fills _pdfPath, which the payload initializer below reads when the object is
                // built.
                ConvertAllDocsToPdf(checkFilePath);
                ReflectionFunction a = new ReflectionFunction();
                // XiaQuCode and DQArea both receive the same DQInfo value.
                string jsonString = JSONHelper.JsonSerializer(new AnBiaoJson
                {
                    MethodName = "Check",
                    XiaQuCode = global.TBContext.Instance.DQInfo,
                    DQArea = global.TBContext.Instance.DQInfo,
                    filePath = checkFilePath,
                    anbiaoFormatPath = _anbiaoFormatPath,
                    resultPath = _tempPath,
                    pdfPath = _pdfPath,
                    DanWeiNameLst = GetDWInfoListInfoNew()
                });

                // 处理环境 json 参数，临时适配
                jsonString = AnBiaoExtensions.ProcessJsonByVersion(jsonString);

                // This overload turns the component's string result into a QBCheckResult. The rows
                // returned by CheckFormat still come from the SQLite file.
                var resultObj = a.GetInvokeMethod_ListNew(_dllPath, "AnBiao_CheckFormat.ZdrQbGgshSvr", jsonString);
            }
            catch (Exception ex)
            {
                // Wraps conversion, serialization, load, invoke and deserialization failures
                // alike, keeping the original exception as InnerException.
                throw new System.Exception("调用格式化检测服务失败: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// 调用检测组件
        /// </summary>
        /// <param name="checkFilePath">待检测文件路径</param>
        private void CheckFormatWithTxt(string[] checkFilePath)
        {
            try
            {
                // Same order as the JSON route: the PDFs must be ready before the payload captures
                // _pdfPath.
                ConvertAllDocsToPdf(checkFilePath);
                ReflectionFunction a = new ReflectionFunction();
                string jsonString = JSONHelper.JsonSerializer(new AnBiaoJson
                {
                    MethodName = "CheckFormat",
                    XiaQuCode = global.TBContext.Instance.DQInfo,
                    DQArea = global.TBContext.Instance.DQInfo,
                    filePath = checkFilePath,
                    anbiaoFormatPath = _anbiaoFormatPath,
                    resultPath = _tempPath,
                    pdfPath = _pdfPath
                });

                // 处理环境 json 参数，临时适配
                jsonString = AnBiaoExtensions.ProcessJsonByVersion(jsonString);

                // GetInvokeMethod_List casts the component's return value to Dictionary<string,
                // string>. Any other return type throws, and the catch below wraps that error.
                var resultObj = a.GetInvokeMethod_List(_dllPath, "AnBiao_CheckFormat.ZdrQbGgshSvr", jsonString);
            }
            catch (Exception ex)
            {
                throw new System.Exception("调用格式化检测服务失败: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取检测结果数据
        /// </summary>
        private DataTable GetCheckPointResult()
        {
            // The file name is fixed, and the folder is the same resultPath that was handed to the
            // component.
            string dbFilePath = Path.Combine(_tempPath, "result_checkformat_tmp.db");

            if (!File.Exists(dbFilePath))
            {
                // Thrown outside the try below, so it reaches the caller unwrapped.
                throw new FileNotFoundException("检测结果数据库文件不存在: " + dbFilePath);
            }

            try
            {
                // 使用 SQLite 数据库访问
                DB db = AnBiaoExtensions.CreateDbWithPassword(dbFilePath, ProviderType.Sqlite);
                // The column names, including the spelling "tabelorder", must match the
                // checkmodelkpi table schema.
                string sql = "SELECT checkid,columnName,columnValue,content,iscorrect,requestinfo,paragraphno,tabelorder,rowcount,columncount FROM checkmodelkpi";

                DataView dv = db.ExecuteDataView(sql, null);
                // The connection is closed as soon as the rows have been read, before the view is
                // mapped.
                db.CloseConn();

                // BuildResultTable maps checkid to file names and drops rowcount and columncount.
                return BuildResultTable(dv);
            }
            catch (Exception ex)
            {
                // Wraps open, query and mapping failures with the original exception kept as
                // InnerException.
                throw new System.Exception("读取检测结果数据失败: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// 构建结果 DataTable
        /// </summary>
        private DataTable BuildResultTable(DataView dv)
        {
            DataTable result = new DataTable("AnBiaoCheckResult");
            // Every column is typed as string, so SQLite values of any type end up as text.
            result.Columns.Add("checkid", typeof(string));
            result.Columns.Add("columnName", typeof(string));
            result.Columns.Add("columnValue", typeof(string));
            result.Columns.Add("content", typeof(string));
            result.Columns.Add("iscorrect", typeof(string));
            result.Columns.Add("requestinfo", typeof(string));
            result.Columns.Add("paragraphno", typeof(string));
            result.Columns.Add("tabelorder", typeof(string));

            if (dv == null || dv.Count == 0)
            {
                // A null or empty view still returns the table with its full schema, never null.
                return result;
            }

            foreach (DataRowView row in dv)
            {
                DataRow newRow = result.NewRow();
                // Null references and DBNull both become "", because DBNull.ToString returns an
                // empty string.
                string checkid = row["checkid"]?.ToString() ?? "";
                // Runs one project-database query per result row.
                string fileName = GetFileNameByGuid(checkid);

                // The checkid column now carries a file name, or the raw GUID when no name is
                // found.
                newRow["checkid"] = fileName;
                newRow["columnName"] = row["columnName"]?.ToString() ?? "";
                newRow["columnValue"] = row["columnValue"]?.ToString() ?? "";
                newRow["content"] = row["content"]?.ToString() ?? "";
                newRow["iscorrect"] = row["iscorrect"]?.ToString() ?? "";
                newRow["requestinfo"] = row["requestinfo"]?.ToString() ?? "";
                newRow["paragraphno"] = row["paragraphno"]?.ToString() ?? "";
                newRow["tabelorder"] = row["tabelorder"]?.ToString() ?? "";

                result.Rows.Add(newRow);
            }

            return result;
        }

        /// <summary>
        /// 根据文件 GUID 获取文件名称
        /// </summary>
        private string GetFileNameByGuid(string fileGuid)
        {
            if (string.IsNullOrEmpty(fileGuid))
            {
                // An empty GUID returns "" without querying.
                return "";
            }

            try
            {
                // The GUID is bound as the @RowGuid parameter rather than pasted into the SQL.
                DataView filedv = global.TBContext.Instance.ProjectFileInfo.ExecuteDataView(
                    "select filename from oo_filedocument where RowGuid=@RowGuid",
                    new { RowGuid = fileGuid });

                if (filedv.Count > 0)
                {
                    // Only the first matching row is used. A null filename falls back to the GUID.
                    return filedv[0]["filename"]?.ToString() ?? fileGuid;
                }
            }
            catch
            {
                // 如果查询失败，返回原始 GUID
            }

            // Reached when no row matches or when the query threw. In both cases the GUID itself
            // is returned.
            return fileGuid;
        }

        /// <summary>
        /// 批量转换所有DOC/DOCX文件为PDF
        /// </summary>
        /// <param name="wordFilePaths">待转换的Word文件路径数组</param>
        private void ConvertAllDocsToPdf(string[] wordFilePaths)
        {
            // Not reached from CheckFormat, which rejects empty input first. Here it clears
            // _pdfPath.
            if (wordFilePaths == null || wordFilePaths.Length == 0)
            {
                _pdfPath = null;
                return;
            }

            // A new array replaces the previous one, so its length and order always match
            // wordFilePaths.
            _pdfPath = new string[wordFilePaths.Length];

            for (int i = 0; i < wordFilePaths.Length; i++)
            {
                string docPath = wordFilePaths[i];
                
                // 如果文件路径为空或不存在，使用空字符串
                if (string.IsNullOrWhiteSpace(docPath) || !File.Exists(docPath))
                {
                    // Invalid entries keep their slot as "", which preserves the index alignment
                    // with the inputs.
                    _pdfPath[i] = "";
                    continue;
                }

                // The PDF goes beside the source with the same base name, for example C:\a\b.docx
                // becomes C:\a\b.pdf.
                string pdfPath = Path.ChangeExtension(docPath, ".pdf");

                // 如果PDF已存在，直接使用
                if (File.Exists(pdfPath))
                {
                    // An existing PDF with that name is used as is, with no conversion.
                    _pdfPath[i] = pdfPath;
                    continue;
                }

                // 转换DOC/DOCX
                try
                {
                    // 复制文件到临时目录（避免原文件被占用）
                    string tempFilePath = Path.Combine(_tempPath, string.Format("{0}{1}", Guid.NewGuid(), Path.GetExtension(docPath)));
                    // The GUID-based name keeps repeated runs from colliding. Without an overwrite
                    // flag, Copy throws if that name already exists.
                    File.Copy(docPath, tempFilePath);

                    // The temp copy is converted, but the output is written to pdfPath beside the
                    // original. An empty error string means success.
                    string error = new ZtbFileExternalProxy().ConvertFile2PDFWithoutLinkNotice(tempFilePath, pdfPath);

                    // Success needs both an empty error string and the output file actually
                    // present on disk.
                    if (string.IsNullOrEmpty(error) && File.Exists(pdfPath))
                    {
                        _pdfPath[i] = pdfPath;
                    }
                    else
                    {
                        _pdfPath[i] = "";
                    }

                    // 删除临时文件
                    if (File.Exists(tempFilePath))
                    {
                        // Deletion failures are ignored, so the temp copy can remain in the
                        // directory.
                        try { File.Delete(tempFilePath); } catch { }
                    }
                }
                catch
                {
                    // Any failure marks only this entry "" and moves on, so the remaining
                    // documents are still converted.
                    _pdfPath[i] = "";
                }
            }
        }

        /// <summary>
        /// Returns exactly two labelled strings: the caller's unit name, then the units from the
        /// flagged file rows.
        /// </summary>
        private List<string> GetDWInfoListInfoNew()
        {
            // 获取检测单位信息（调用方单位 + 被检测文件对应的投标单位）
            var dwInfoList = new List<string>();

            // 1. 调用方单位名称（当前项目投标单位）
            string callerDwName = global.TBContext.Instance.TBDW;
            dwInfoList.Add("被检测单位:" + callerDwName);

            // 2. 被检测文件对应的投标单位名称（oo_filedocument.ISGsRen = '1'）
            string targetDwName = "";
            // Selects every file record whose ISGsRen flag equals '1'.
            DataView gsDv = global.TBContext.Instance.ProjectFileInfo.ExecuteDataView(
                "select * from oo_filedocument where ISGsRen = '1'",
                null);
            foreach (DataRowView row in gsDv)
            {
                // Each apptitle is trimmed and followed by ';'.
                targetDwName += row["apptitle"].ToString().Trim() + ";";
            }

            // For example, titles "A " and "B" give "A;B;", which becomes "A;B". With no rows, the
            // label is followed by an empty name.
            dwInfoList.Add("违规单位:" + targetDwName.TrimEnd(';'));
            return dwInfoList;
        }
        #endregion
    }

    #region Json Helper Classes
    /// <summary>
    /// 安标格式化检测JSON对象
    /// </summary>
    public class AnBiaoJson
    {
        /// <summary>
        /// 区域编码
        /// </summary>
        public string XiaQuCode { get; set; }

        /// <summary>
        /// 方法名称
        /// </summary>
        public string MethodName { get; set; }

        /// <summary>
        /// 待检测文件路径
        /// </summary>
        public string[] filePath { get; set; }

        /// <summary>
        /// PDF文件路径
        /// </summary>
        public string file { get; set; }

        /// <summary>
        /// 安标格式模板文件路径
        /// </summary>
        public string anbiaoFormatPath { get; set; }

        /// <summary>
        /// 当前区域
        /// </summary>
        public string DQArea { get; set; }

        /// <summary>
        /// 结果数据库存储位置
        /// </summary>
        public string resultPath { get; set; }

        /// <summary>
        /// 当前检查单位名称
        /// </summary>
        public string DanWeiName { get; set; }

        /// <summary>
        /// 当前检查单位名称
        /// </summary>
        public List<string> DanWeiNameLst { get; set; }

        /// <summary>
        /// pdf 路径
        /// </summary>
        public string[] pdfPath { get; set; }
    }

    /// <summary>
    /// 质标签检测结果
    /// </summary>
    public class QBCheckResult
    {
        /// <summary>
        /// 节点
        /// </summary>
        private Anbiaoformat anbiaoformatItem;
        /// <summary>
        /// 节点列表
        /// </summary>
        public Anbiaoformat anbiaoformat
        {
            // Root of the structure that GetInvokeMethod_ListNew deserializes. The JSON nests as
            // anbiaoformat, then sites, then nodes, mirroring these classes, so the property names
            // act as the keys.
            get { return anbiaoformatItem; }
            set { anbiaoformatItem = value; }
        }

    }

    /// <summary>
    /// 质标签检测结果
    /// </summary>
    public class Anbiaoformat
    {
        /// <summary>
        /// 节点
        /// </summary>
        private List<QBCheckResultItem> sitesitem;
        /// <summary>
        /// 节点列表
        /// </summary>
        public List<QBCheckResultItem> sites
        {
            get { return sitesitem; }
            set { sitesitem = value; }
        }

    }

    /// <summary>
    /// 检测结果节点
    /// </summary>
    public class QBCheckResultItem
    {
        /// <summary>
        /// 对应节点编码
        /// </summary>
        private string nameItem;
        /// <summary>
        /// 对应节点编码
        /// </summary>
        public string name
        {
            // Identifies the site whose node checks are listed in nodes.
            get { return nameItem; }
            set { nameItem = value; }
        }

        /// <summary>
        /// 节点校验项
        /// </summary>
        private List<QBCheckResultItemNode> nodesItem;
        /// <summary>
        /// 节点校验项
        /// </summary>
        public List<QBCheckResultItemNode> nodes
        {
            get { return nodesItem; }
            set { nodesItem = value; }
        }
    }

    /// <summary>
    /// 节点校验项
    /// </summary>
    public class QBCheckResultItemNode
    {
        /// <summary>
        /// 节点编码
        /// </summary>
        private string nodeCodeItem;
        /// <summary>
        /// 节点编码
        /// </summary>
        public string NodeCode
        {
            get { return nodeCodeItem; }
            set { nodeCodeItem = value; }
        }

        /// <summary>
        /// 节点名称
        /// </summary>
        public string NodeName { get; set; }

        /// <summary>
        /// 检测结果
        /// </summary>
        public string CheckResult { get; set; }

        /// <summary>
        /// 标签要求
        /// </summary>
        public string Requirement { get; set; }

        /// <summary>
        /// 修改建议
        /// </summary>
        public string Suggestion { get; set; }

        /// <summary>
        /// 是否人工
        /// </summary>
        private string isRenGongItem;
        /// <summary>
        /// 是否人工
        /// </summary>
        public string isRenGong
        {
            get { return isRenGongItem; }
            set { isRenGongItem = value; }
        }

        /// <summary>
        /// 优化结果
        /// </summary>
        private string optimizeResultItem;
        /// <summary>
        /// 优化结果
        /// </summary>
        public string OptimizeResult
        {
            get { return optimizeResultItem; }
            set { optimizeResultItem = value; }
        }
    }

    /// <summary>
    /// 反射调用函数
    /// </summary>
    public class ReflectionFunction
    {
        /// <summary>
        /// 反射调用函数
        /// </summary>
        /// <param name="dllName">dll</param>
        /// <param name="NameSpace">命名空间</param>
        /// <param name="jsonObject">传入json</param>
        /// <returns></returns>
        public string GetInvokeMethod(string dllName, string NameSpace, string jsonObject)
        {
            try
            {
                // Unlike the two overloads below, this method catches any failure, logs it and
                // returns null.
                System.Reflection.Assembly lib = System.Reflection.Assembly.LoadFrom(dllName);
                Type type = lib.GetType(NameSpace);
                // All three overloads reflect onto CheckFormat(string). The MethodName inside the
                // JSON is the only thing that distinguishes "Check" from "CheckFormat".
                MethodInfo publicOpenDBInfo = type.GetMethod("CheckFormat", new Type[] { typeof(string) });
                // Requires a public parameterless constructor. A fresh instance is created on
                // every call.
                object _Object = System.Activator.CreateInstance(type);
                object[] parameters = new object[] { jsonObject };
                // A non-string return value fails this cast, and the catch below logs the error.
                string relt = (string)publicOpenDBInfo.Invoke(_Object, parameters);
                return relt;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// 反射调用函数
        /// </summary>
        /// <param name="dllName">dll</param>
        /// <param name="NameSpace">命名空间</param>
        /// <param name="jsonObject">传入json</param>
        /// <returns></returns>
        public Dictionary<string, string> GetInvokeMethod_List(string dllName, string NameSpace, string jsonObject)
        {
            // There is no try here, so load and invoke errors propagate, with exceptions thrown by
            // the target wrapped in TargetInvocationException.
            System.Reflection.Assembly lib = System.Reflection.Assembly.LoadFrom(dllName);
            Type type = lib.GetType(NameSpace);
            MethodInfo publicOpenDBInfo = type.GetMethod("CheckFormat", new Type[] { typeof(string) });
            object _Object = System.Activator.CreateInstance(type);
            object[] parameters = new object[] { jsonObject };
            // The component must return exactly a Dictionary<string, string>, or this cast throws.
            var relt = (Dictionary<string, string>)publicOpenDBInfo.Invoke(_Object, parameters);
            return relt;
        }

        /// <summary>
        /// 反射调用函数
        /// </summary>
        /// <param name="dllName">dll</param>
        /// <param name="NameSpace">命名空间</param>
        /// <param name="jsonObject">传入json</param>
        /// <returns></returns>
        public QBCheckResult GetInvokeMethod_ListNew(string dllName, string NameSpace, string jsonObject)
        {
            System.Reflection.Assembly lib = System.Reflection.Assembly.LoadFrom(dllName);
            Type type = lib.GetType(NameSpace);
            MethodInfo publicOpenDBInfo = type.GetMethod("CheckFormat", new Type[] { typeof(string) });
            object _Object = System.Activator.CreateInstance(type);
            object[] parameters = new object[] { jsonObject };
            // ToString on the return value throws if the component returns null.
            var relt = publicOpenDBInfo.Invoke(_Object, parameters).ToString();
            // Deserializes the string result with JSONHelper into the QBCheckResult tree.
            return JSONHelper.DeserializeObject<QBCheckResult>(relt);
        }
    }

    #endregion
}
