/*
 * Merges seal data, fetches document hashes and merges annotations for PDF files by sending each
 * request to one of several native, COM or reflection-loaded signing libraries, picked by a
 * numeric PDFType string. CombinePDFSign, GetFileSignHash and CombineComment each compare PDFType
 * against fixed strings and call a private helper for that library; any exception is written as an
 * Error entry through the LogInfo event and then rethrown. Some type codes have both a hash path
 * and a merge path; for types 17 and 18 the hash path also rewrites the file on disk. Helpers that
 * load managed libraries look for them in the folder of this assembly's own file, and the nested
 * classes hold the native entry points. The only instance state the methods read is the logging
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Configuration;
using System.Web;
using System.Management;//SelectQuery
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NorvoBex.WebControls
{    
    /// <summary>
    /// Keeps no per-request state between calls; callers subscribe to LogInfo to receive the Info,
    /// Warn and Error messages written during a request.
    /// </summary>
    public class PDFSignCombiner
    {
        /// <summary>
        /// 日志输出的委托
        /// </summary>
        /// <param name="loglevel">日志级别</param>
        /// <param name="info">日志的具体信息</param>
        public delegate void loginDelegate(LogLevel loglevel, string info);
        /// <summary>
        /// Backing field for LogInfo; it is null while no handler is subscribed, and WriteLog then
        /// discards the message.
        /// </summary>
        loginDelegate logDele;
        /// <summary>
        /// 日志输出的事件
        /// </summary>
        public event loginDelegate LogInfo
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build a combined one, and store
                // it only if logDele still holds the value that was read; if another thread
                // changed it in between, CompareExchange returns the newer value and the loop
                // retries with it.
                loginDelegate loginDelegate;
                loginDelegate loginDelegate2 = this.logDele;
                do
                {
                    loginDelegate = loginDelegate2;
                    loginDelegate2 = System.Threading.Interlocked.CompareExchange<loginDelegate>(ref this.logDele, (loginDelegate)Delegate.Combine(loginDelegate, value), loginDelegate2);
                }
                while (loginDelegate2 != loginDelegate);
            }
            remove
            {
                // Same retry loop as add, but with Delegate.Remove; removing a handler that was
                // never added leaves the delegate unchanged, so the first exchange succeeds.
                loginDelegate loginDelegate;
                loginDelegate loginDelegate2 = this.logDele;
                do
                {
                    loginDelegate = loginDelegate2;
                    loginDelegate2 = System.Threading.Interlocked.CompareExchange<loginDelegate>(ref this.logDele, (loginDelegate)Delegate.Remove(loginDelegate, value), loginDelegate2);
                }
                while (loginDelegate2 != loginDelegate);
            }
        }
        private object TimeStamp = null;
        /// <summary>
        /// Native entry point whose first argument selects a command; the command codes in this
        /// file are passed as-is. The byte array receives output when a caller supplies one and is
        /// null otherwise; strings use the default ANSI marshalling.
        /// </summary>
        [DllImport("HWPostil.ocx", EntryPoint = "InternalCmd")]
        public static extern int InternalCmd(int ControlID, int openID, string QianMingInfo, string OutPutPath, byte[] e);
        public enum LogLevel
        {
            Info,
            Warn,
            Debug,
            Error
        }
        /// <summary>
        /// Calls every subscribed handler in subscription order and does nothing when there are
        /// none; a handler that throws passes its exception into the calling method.
        /// </summary>
        private void WriteLog(LogLevel loglevel, string info)
        {
            if (this.logDele != null)
            {
                logDele(loglevel, info);
            }
        }
        /// <summary>
        /// 新版合并签章(每种PDF类型都重写,考虑到合并PDF和获取PDF整体摘要是出于同一片段,后面所有PDF类型都采用此方法)
        /// </summary>
        /// <param name="PDFType">PDF类型</param>
        /// <param name="PDFPath">PDF路径</param>
        /// <param name="SingLst">要合并的数据</param>
        /// <returns>成功或者失败</returns>
        public bool CombinePDFSign(string PDFType, string PDFPath, List<string> SingLst)        
        {
            // PDFType is compared by exact, case-sensitive string equality, so values such as "03"
            // or " 3" fall through to the unsupported branch. A null SingLst already fails at the
            // log line below and is reported by the catch.
            try
            {
                WriteLog(LogLevel.Info, "收到合并签章请求，PDFType=" + PDFType + "路径为：" + PDFPath + "，签章数量为" + SingLst.Count);
                if (PDFType == "3" || PDFType == "9")
                {
                    return CombineWhithFoxReader(PDFPath, SingLst);
                }
                else if (PDFType == "2")
                {
                    return CombineWhithJinGe(PDFPath, SingLst);
                }
                else if (PDFType == "4" || PDFType == "19" || PDFType == "20")
                {
                    // Types 4, 19 and 20 share one helper here, and in GetFileSignHash they share
                    // one hash path through InternalCmd.
                    return CombineWhithDianJu(PDFPath, SingLst);
                }
                else if (PDFType == "5" )
                {
                    return CombineWhithTianGu(PDFPath, SingLst);
                }
                else if (PDFType == "6")
                {
                    return CombineWhithKaiTe(PDFPath, SingLst);
                }
                else if (PDFType == "13")
                {
                    return CombineWhithDeZhou(PDFPath, SingLst); 
                }
                else if (PDFType == "15")
                {
                    return CombineWhithTX(PDFPath, SingLst);
                }
                else if (PDFType == "16")
                {
                    return CombineWhithShenZhen(PDFPath, SingLst);
                }
                else if (PDFType == "17" || PDFType == "18")
                {
                    return CombineWhithNewJinGe(PDFPath, SingLst);
                }
                else if (PDFType == "21")
                {
                    return CombineWhithGZQZ(PDFPath, SingLst);
                }
                // The exception thrown here is caught by this method's own catch, so an
                // unsupported type produces two Error log entries before the exception reaches the
                // caller.
                WriteLog(LogLevel.Error, "收到合并签章请求，PDFType=" + PDFType + "还不支持合并！");
                throw new Exception("该类型的PDFType:" + PDFType + "还不支持合并！");
            }
            catch (System.Exception ex)
            {
                // Helpers report an ordinary failure by returning false, which passes through here
                // without being logged; only exceptions reach this catch, which logs the full
                // exception text and rethrows.
                WriteLog(LogLevel.Error, "收到合并签章请求，PDFType=" + PDFType + "，处理失败，异常信息为：" + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 新版获取PDF签章hash(每种PDF类型都重写,考虑到合并PDF和获取PDF整体摘要是出于同一片段,后面所有PDF类型都采用此方法)
        /// </summary>
        /// <param name="PDFType">PDF类型</param>
        /// <param name="filePath">PDF路径</param>
        /// <returns>整体摘要或者空(当前PDFType不需要额外获取整体摘要)</returns>
        public string GetFileSignHash(string PDFType, string filePath)
        {
            // The result depends on the type: a hash string from the library, the literal
            // "success" or an empty string for types that get no hash here, or an exception for
            // any other type. Type 14 is accepted here but has no branch in CombinePDFSign.
            try
            {
                WriteLog(LogLevel.Info, "收到获取PDF签章hash请求，PDFType=" + PDFType + "路径为：" + filePath);
                if (PDFType == "3" || PDFType == "9")
                {
                    //翔晟的
                    return GetFoxReaderFileSignHash(filePath);
                }
                else if (PDFType == "2" || PDFType == "5" || PDFType == "14")
                {                    
                    // Types 2, 5 and 14 get no digest; callers receive the fixed text "success"
                    // instead.
                    return "success";
                }
                else if (PDFType == "4" || PDFType == "19"  || PDFType == "20")
                {
                    //电局的
                    byte[] lpdata = new byte[128];
                    // The call writes into the 128-byte lpdata and returns a count, which is used
                    // as the length of the ASCII text returned; a negative count or one above 128
                    // makes GetString throw.
                    int iRes = InternalCmd(500009, 0, "GET_FILESHA:" + filePath, "", lpdata);
                    ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                    return asciiEncoding.GetString(lpdata, 0, iRes);
                }                
                else if (PDFType == "11")
                {
                    //不需要预先生成摘要
                    return "";
                }
                else if (PDFType == "13")
                {
                    //德州的
                    StringBuilder hashdata = new StringBuilder(";", 40);
                    // The builder starts as ";" with capacity 40. P/Invoke hands it over as a
                    // writable buffer sized by that capacity, and whatever it holds afterwards is
                    // returned. The int result of FileHash is not part of the return value.
                    int ret = PDFSerSign.FileHash(filePath, hashdata);
                    return hashdata.ToString(0, hashdata.Length);
                }
                else if (PDFType == "16")
                {
                    //深圳CA的
                    string strExcutePath = this.GetType().Assembly.Location;
                    strExcutePath = strExcutePath.Substring(0, strExcutePath.LastIndexOf("\\"));
                    // The interop assembly is loaded from the folder of this assembly's file (the
                    // text before the last backslash), not from the normal probing path; Init is
                    // called on the new instance before GetComHashForFile.
                    Assembly assmebly = Assembly.LoadFile(strExcutePath + "\\Interop.SZCAPDFSignComLib.dll");
                    Type at = assmebly.GetType("SZCAPDFSignComLib.SZCAPdfSignerClass");
                    object instance = Activator.CreateInstance(at);
                    MethodInfo cgm = at.GetMethod("Init");
                    cgm.Invoke(instance, null);
                    cgm = at.GetMethod("GetComHashForFile");
                    return cgm.Invoke(instance, new string[] { filePath }).ToString();
                }
                else if (PDFType == "17" || PDFType == "18")
                {//金格
                    StringBuilder hashdata = new StringBuilder();
                    string strExcutePath = this.GetType().Assembly.Location;
                    strExcutePath = strExcutePath.Substring(0, strExcutePath.LastIndexOf("\\"));
                    object kgPdf = null;
                    object kgPdfElecSeal = null;
                    //生成一个内存流存放签章后的文档
                    MemoryStream ms = new MemoryStream();
                    Assembly assmebly = Assembly.LoadFile(strExcutePath + "\\iSignature_PDF_API.dll");
                    Type at = assmebly.GetType("com.kinggrid.pdf.KGPdfHummer");                        
                    // Picks the five-argument CreateInstance overload by its exact parameter
                    // types; the stream argument ms receives the processed document.
                    MethodInfo cgm = at.GetMethod("CreateInstance", new Type[] { typeof(String), typeof(byte[]), typeof(bool), typeof(System.IO.Stream), typeof(bool) });
                    kgPdf = cgm.Invoke(null, new object[] { filePath, null, false, ms, true });
                    // The hash-reading execute object is created outside the try, so GetHash can
                    // still be called on it after the document has been closed.
                    kgPdfElecSeal = assmebly.CreateInstance("com.kinggrid.pdf.executes.customize.PdfElecSealGetHash");
                    try
                    {
                        kgPdf.GetType().GetMethod("AddExecute").Invoke(kgPdf, new Object[] { kgPdfElecSeal });                            
                        kgPdf.GetType().GetMethod("DoExecute").Invoke(kgPdf, null);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Close runs whether or not execution succeeded; on an exception the
                        // rethrow means the file below is never rewritten and no hash is returned.
                        if (kgPdf != null)
                            kgPdf.GetType().GetMethod("Close").Invoke(kgPdf, null);
                    }
                    //创建新的PDF文件
                    FileStream newfs = new FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    //生成byte数组
                    byte[] bytes = ms.ToArray();
                    //写入旧的PDF文件路径
                    newfs.Write(bytes, 0, bytes.Length);
                    // At this point FileMode.Create has truncated filePath and the bytes collected
                    // in ms have replaced its old content; this happens before the hash is read.
                    newfs.Close();
                    //获取摘要
                    return kgPdfElecSeal.GetType().GetMethod("GetHash").Invoke(kgPdfElecSeal, null).ToString();
                }
                // Reached only for types with no branch above; as in CombinePDFSign, the throw is
                // caught below and logged a second time.
                WriteLog(LogLevel.Error, "收到获取PDF签章hash请求，PDFType=" + PDFType + "还不支持合并！");
                throw new Exception("PDFType为" + PDFType + "，不在支持的范围内！");
            }
            catch (System.Exception ex)
            {
                WriteLog(LogLevel.Error, "收到获取PDF签章hash请求，PDFType=" + PDFType + "，处理失败，异常信息为：" + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 新版批注合并方法
        /// </summary>
        /// <param name="PDFType">PDF类型</param>
        /// <param name="PDFPath">PDF路径</param>
        /// <param name="SingLst">要合并的批注</param>
        /// <returns>成功or失败</returns>
        public bool CombineComment(string PDFType, string PDFPath, List<string> SingLst)
        {
            try
            {
                // Only types 2, 17 and 18 are handled, and all three go to the same annotation
                // helper.
                WriteLog(LogLevel.Info, "收到合并批注请求，PDFType=" + PDFType + "路径为：" + PDFPath + "，批注数量为" + SingLst.Count);                
                if (PDFType == "2" || PDFType == "17" || PDFType == "18")
                {
                    return CombineCommentWithJG(PDFPath, SingLst);
                }
                WriteLog(LogLevel.Error, "收到合并批注请求，PDFType=" + PDFType + "还不支持合并！");
                throw new Exception("该类型的PDFType:" + PDFType + "还不支持合并！");
            }
            catch (System.Exception ex)
            {
                WriteLog(LogLevel.Error, "收到合并批注请求，PDFType=" + PDFType + "，处理失败，异常信息为：" + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// 合并金格的签章
        /// </summary>
        private bool CombineWhithJinGe(string PDFPath, List<string> SingLst)
        {
            // Declared outside the try so finally can close the library object even when AddSeal
            // throws; it stays null if loading or GetInstance fails, and then nothing is closed.
            Object obISignature = null;
            try
            {
                string strExcutePath = this.GetType().Assembly.Location;
                strExcutePath = strExcutePath.Substring(0, strExcutePath.LastIndexOf("\\"));
                Assembly assmebly = Assembly.LoadFile(strExcutePath + "\\iSignaturePDF_CSharp_API.dll");
                Type at = assmebly.GetType("iSignaturePDF.iSignature");
                MethodInfo getInstacne = at.GetMethod("GetInstance");
                // GetInstance is static and gets the document path; the object it returns is used
                // for all further calls.
                obISignature = getInstacne.Invoke(null, new object[1] { PDFPath });
                string qzData = "";
                // Each item is appended followed by ";", so ["a","b"] becomes "a;b;" and an empty
                // list becomes ""; all seals go to the library in one AddSeal call.
                foreach (string item in SingLst)
                {
                    qzData = qzData + item + ";";
                }
                //合并签章信息
                MethodInfo mg = obISignature.GetType().GetMethod("AddSeal");
                // AddSeal's boolean becomes the method's result; Close in finally still runs after
                // the value is computed.
                return (bool)mg.Invoke(obISignature, new object[1] { qzData });
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (obISignature != null)
                    obISignature.GetType().GetMethod("Close").Invoke(obISignature, null);
            }
        }
        /// <summary>
        /// 新版合并金格的签章
        /// </summary>
        private bool CombineWhithNewJinGe(string PDFPath, List<string> SingLst)
         {
            // Loads the same library and joins the items the same way as CombineWhithJinGe; the
            // difference is the '%' branch below.
            Object obISignature = null;
            try
            {
                string strExcutePath = this.GetType().Assembly.Location;
                strExcutePath = strExcutePath.Substring(0, strExcutePath.LastIndexOf("\\"));
                Assembly assmebly = Assembly.LoadFile(strExcutePath + "\\iSignaturePDF_CSharp_API.dll");
                Type at = assmebly.GetType("iSignaturePDF.iSignature");
                MethodInfo getInstacne = at.GetMethod("GetInstance");
                obISignature = getInstacne.Invoke(null, new object[1] { PDFPath });
                string qzData = "";
                foreach (string item in SingLst)
                {
                    qzData = qzData + item + ";";
                }
                bool resut = false;

                //增加validator.dll校验，需要先加入盖章信息，然后加入不可见盖章
                if (qzData.Contains("%"))
                {
                    string qzpos = qzData.Split('%')[0].ToString();//签章的位置
                    string qzinfo = qzData.Split('%')[1].ToString();//印章数据
                    string oldFileHex = qzData.Split('%')[2].ToString();//验证数据
                    //合并签章信息
                    MethodInfo mg = obISignature.GetType().GetMethod("AddSeal");
                    // The calls run in a fixed order: AddSeal, Re_calcHash, then WriteSig.
                    // AddSeal's boolean is ignored in this branch, and success means all three
                    // calls returned without throwing.
                    mg.Invoke(obISignature, new object[1] { qzinfo });
                    obISignature.GetType().GetMethod("Re_calcHash").Invoke(obISignature, null);
                    MethodInfo mgInvisable = obISignature.GetType().GetMethod("WriteSig");
                    mgInvisable.Invoke(obISignature, new object[2] { qzpos, oldFileHex });
                    resut = true;
                }
                else
                {
                    //合并签章信息
                    MethodInfo mg = obISignature.GetType().GetMethod("AddSeal");
                    // Without a '%' this matches CombineWhithJinGe: one AddSeal call with all
                    // items.
                    resut = (bool)mg.Invoke(obISignature, new object[1] { qzData });
                }
                
                return resut;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (obISignature != null)
                    obISignature.GetType().GetMethod("Close").Invoke(obISignature, null);
            }
        }
        /// <summary>
        /// 合并金格的批注
        /// </summary>
        private bool CombineCommentWithJG(string PDFPath, List<string> SingLst)
        {
            Object obISignature = null;
            try
            {
                string strExcutePath = this.GetType().Assembly.Location;
                strExcutePath = strExcutePath.Substring(0, strExcutePath.LastIndexOf("\\"));
                Assembly assmebly = Assembly.LoadFile(strExcutePath + "\\iSignaturePDF_CSharp_API.dll");
                Type at = assmebly.GetType("iSignaturePDF.iSignature");
                MethodInfo getInstacne = at.GetMethod("GetInstance");
                obISignature = getInstacne.Invoke(null, new object[1] { PDFPath });
                // Unlike the seal helpers, annotations are not joined: AddPostil is called once
                // per item in list order, and the method returns true whenever no call throws,
                // including for an empty list.
                foreach (string item in SingLst)
                {
                    //合并批注信息
                    MethodInfo mg = obISignature.GetType().GetMethod("AddPostil");
                    mg.Invoke(obISignature, new object[1] { item });
                   
                }
                return true;
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                if (obISignature != null)
                    obISignature.GetType().GetMethod("Close").Invoke(obISignature, null);
            }
        }

        /// <summary>
        /// 翔晟获取文档摘要
        /// </summary>
        /// <param name="filePath"></param>
        private string GetFoxReaderFileSignHash(string filePath)
        {
            // The COM class is looked up from the registry by its CLSID; if the created object
            // does not implement IServerSignature, the as-cast gives null and the call below
            // throws NullReferenceException.
            System.Type dyh_type = Type.GetTypeFromCLSID(new Guid("DE87EF62-1B89-4C21-A845-A4671B153551"));
            XSServerSignatureLib.IServerSignature IServerSignature = Activator.CreateInstance(dyh_type) as XSServerSignatureLib.IServerSignature;
            // 计算文档摘要 
            return IServerSignature.XSCalcHash(filePath);            
        }
        /// <summary>
        /// 合并翔晟签章
        /// </summary>
        private bool CombineWhithFoxReader(string PDFPath, List<string> SingLst)
        {            
            System.Type dyh_type = Type.GetTypeFromCLSID(new Guid("DE87EF62-1B89-4C21-A845-A4671B153551"));
            XSServerSignatureLib.IServerSignature IServerSignature = Activator.CreateInstance(dyh_type) as XSServerSignatureLib.IServerSignature;
            int ret = -1;
            // 合并签章数据
            if (SingLst.Count > 0 && SingLst[0].Contains("★"))
            {
                // Only the first item is used in this format, and only its first two '★' parts;
                // each part is written to its own file, named PDFPath + "-" + a new GUID, in the
                // PDF's folder. If the split yields fewer than two parts, splitString[1] throws.
                string[] splitString = SingLst[0].Split('★');
                string SignatureMergeData = splitString[0];
                string logFilePath = PDFPath + "-" + Guid.NewGuid().ToString();
                //先把签章数据保存在临时文件中
                WriteFoxSignFile(logFilePath, SignatureMergeData);                
                string drsFilefilePath = PDFPath + "-" + Guid.NewGuid().ToString();                
                WriteFoxSignFile(drsFilefilePath, splitString[1]);
                IServerSignature.XSAddMergeDataFromFileEx(logFilePath, drsFilefilePath);                
                ret = IServerSignature.XSMergeSignatureEx(PDFPath, "");                
                // The temporary files are deleted only after both library calls return; an
                // exception from either call leaves them on disk.
                File.Delete(logFilePath);
                File.Delete(drsFilefilePath);
            }
            else
            {
                //老版本
                IServerSignature.RemoveAll();
                // The RemoveAll just above clears merge data left on the instance before the items
                // are added, and the data is cleared again after merging. An empty list still
                // reaches MergeFile with no merge data.
                foreach (string item in SingLst)
                {
                    //合并签章信息
                    IServerSignature.AddMergeData(item);
                }
                //最多尝试5次合并，防止网络影响
                for (int i = 0; i < 5; i++)
                {
                    //合并文件
                    ret = IServerSignature.MergeFile(PDFPath, "");
                    // The loop stops at the first 0; after five non-zero results ret holds the
                    // last code, which is logged below.
                    if (ret == 0)
                    {
                        break;
                    }
                }
                IServerSignature.RemoveAll();
            }
            // 0 is the only success code for both paths.
            if (ret == 0)
                return true;
            else
            {
                WriteLog(LogLevel.Warn, "翔晟合并失败，返回值为：" + ret);
                return false;
            }
        }

        /// <summary>
        /// 使用翔晟的校验方式生成待签署文件
        /// </summary>
        /// <param name="txtPath"></param>
        /// <param name="SignatureMergeData"></param>
        private void WriteFoxSignFile(string txtPath, string SignatureMergeData)
        {
            // OpenOrCreate plus the seek to the end appends to an existing file; with the GUID
            // names the caller uses, the file is new and holds only the data plus the line break
            // from WriteLine. A StreamWriter built on a stream writes UTF-8 without a byte order
            // mark.
            using (FileStream fs = new FileStream(txtPath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
            {
                using (StreamWriter sr = new StreamWriter(fs))
                {
                    try
                    {
                        //将文件指针指向文件的末尾后再写入。
                        sr.BaseStream.Seek(0, SeekOrigin.End);
                        sr.WriteLine(SignatureMergeData);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// 合并电局的签章
        /// </summary>
        private bool CombineWhithDianJu(string PDFPath, List<string> SingLst)
        {
            // job_id is overwritten by each processed item, so only the last non-empty item
            // decides the result; an empty list, or one holding only empty strings, returns false.
            int job_id = 0;
            foreach (string item in SingLst)
            {
                if (item.Length == 0) continue;
                // Items containing "<POS>" go through four commands, and the value returned by the
                // first is passed as the second argument of the other three. Any other item is
                // sent with PDFPath in a single command.
                if (item.Contains("<POS>"))
                {
                    //多骑缝章的
                    int open = InternalCmd(500001, 0, PDFPath, "", null);
                    //锁定文档
                    int iRes = InternalCmd(500006, open, "hy", "2", null);
                    //插入印章
                    job_id = InternalCmd(500008, open, "INSERT_SEALBYDATA:", item, null);
                    //重新打开文档
                    int newOpen = InternalCmd(500003, open, PDFPath, "", null);
                }
                else
                {
                    //单个签章的
                    job_id = InternalCmd(930188, 0, item, PDFPath, null);
                }
            }
            if (job_id == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 合并天谷的签章
        /// </summary>
        private bool CombineWhithTianGu(string PDFPath, List<string> SingLst)
        {
            // A missing or empty CAVerifyURL setting throws before the library is loaded or the
            // file is touched.
            string caUrl = System.Configuration.ConfigurationManager.AppSettings["CAVerifyURL"];
            if (string.IsNullOrEmpty(caUrl))
                throw new Exception("天谷签章合并时需要设置服务器地址，请在config文件中添加CAVerifyURL");

            string strExcutePath = this.GetType().Assembly.Location;
            strExcutePath = strExcutePath.Substring(0, strExcutePath.LastIndexOf("\\"));
            Assembly assmebly = Assembly.LoadFile(strExcutePath + "\\TGPDFSignLib.dll");
            Type at = assmebly.GetType("TGPDFSignLib.PDFSignImpl");
            MethodInfo cgm = at.GetMethod("mergePdf");
            object instance = System.Activator.CreateInstance(at);
            // ret starts at 1 (failure) and an exception on an item sets it back to 1, so
            // the result reflects the last item, and an empty list yields false.
            int ret = 1;
            foreach (string item in SingLst)
            {
                try
                {
                    // mergePdf gets PDFPath both as input and as output, with an empty second
                    // argument, for every item.
                    ret = (int)cgm.Invoke(instance, new object[4] { PDFPath, "", item, PDFPath });
                }
                catch (System.Exception)
                {
                    ret = 1;
                }
            }
            if (ret == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 合并开泰的签章
        /// </summary>
        private bool CombineWhithKaiTe(string PDFPath, List<string> SingLst)
        {
            // resultFlag is overwritten for each item, so only the last item's library result
            // decides; an empty list returns false.
            bool resultFlag = false;

            foreach (String item in SingLst)
            {
                string tmpFileNmae = Guid.NewGuid().ToString();
                string tmpDir = System.IO.Path.GetDirectoryName(PDFPath);
                string strSealFile = tmpDir + "\\" + tmpFileNmae + ".edcc";

                //将印章数据写入临时文件
                byte[] btSealData = Convert.FromBase64String(item);
                FileStream fs = new FileStream(strSealFile, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
                BinaryWriter w = new BinaryWriter(fs);
                w.Write(btSealData, 0, btSealData.Length);
                w.Close(); fs.Close();

                //构建用章相关的文件路径
                string type = System.IO.Path.GetExtension(PDFPath).ToLower();
                string strNewEdcFile = tmpDir + "//" + tmpFileNmae + "_New.edc";
                uint iReturnValue = 0;
                // The extension is compared after ToLower, so ".PDF" also takes the Com_PdfCom
                // path; any other extension, or none, goes to Com_EdcCom.
                if (type.Equals(".pdf"))
                {
                    iReturnValue = EDCCom.Com_PdfCom(PDFPath, strSealFile, strNewEdcFile);
                }
                else
                {
                    iReturnValue = EDCCom.Com_EdcCom(PDFPath, strSealFile, strNewEdcFile);
                }
                // On 0 the new file replaces the document at PDFPath (overwrite allowed), so the
                // next item is merged into the updated document. The seal file and the output file
                // remain in the PDF's folder.
                if (iReturnValue == 0)
                {
                    System.IO.File.Copy(strNewEdcFile, PDFPath, true);
                    resultFlag = true;
                }
                else
                    resultFlag = false;
            }
            return resultFlag;
        }

        /// <summary>
        /// 合并德州的签章
        /// </summary>
        private bool CombineWhithDeZhou(string PDFPath, List<string> SingLst)
        {
            // flag starts at 1, so an empty list counts as failure; otherwise only the last
            // MergeSeal return decides, with 0 meaning success.
            int flag = 1;
            foreach (string item in SingLst)
            {
                //用章时第一个参数是服务端路径，第二个是生成印章的Base64字符串 0 成功
                flag = PDFSerSign.MergeSeal(PDFPath, item);               
            }
            if (flag == 0)
                return true;
            else
            {
                WriteLog(LogLevel.Warn, "德州签章合并失败，返回值为：" + flag);
                return false;
            }
        }

        /// <summary>
        /// 合并腾翔的签章
        /// </summary>
        private bool CombineWhithTX(string PDFPath, List<string> SingLst)
        {
            // The setting is read before the file; a missing QZVerifyURL throws without touching
            // the PDF, and the same URL is used for every service call.
            string caUrl = System.Configuration.ConfigurationManager.AppSettings["QZVerifyURL"];
            if (string.IsNullOrEmpty(caUrl))
                throw new Exception("腾翔签章合并时需要设置服务器地址，请在config文件中添加QZVerifyURL");

            byte[] mybyte = null;
            using (System.IO.FileStream fs = new System.IO.FileStream(PDFPath, System.IO.FileMode.Open))
            {
                System.IO.MemoryStream mem = new System.IO.MemoryStream();
                // The whole document is read into memory in 10 KB chunks until Read returns 0;
                // start only counts the bytes read and does not affect later reads.
                int bufferSize = 1024 * 10;
                byte[] buff = new byte[bufferSize];
                int byteread = 0;
                int start = 0;
                byteread = fs.Read(buff, start, bufferSize);
                while (byteread > 0)
                {
                    mem.Write(buff, 0, byteread);
                    start += byteread;
                    byteread = fs.Read(buff, 0, bufferSize);
                }
                mybyte = mem.ToArray();

                mem.Close();
            }

            byte[] ret = null;

            foreach (String item in SingLst)
            {
                // Each item is Base64-decoded and its bytes turned into text with
                // Encoding.Default, the system ANSI code page on .NET Framework, so the decoded
                // bytes must be in that encoding.
                string data = System.Text.Encoding.Default.GetString(Convert.FromBase64String(item));
                SealServiceClientLib.ISealServiceClient hw_client = SealServiceClientLib.SealServiceClientFactory.Instance;

                // Wraps the text as a parameter object: data "{a:1}" becomes
                // "{'SealInfos':[{a:1}]}". CR and LF are removed and each doubled backslash
                // becomes a single one.
                String param = string.Format("'SealInfos':[{0}]", data);
                param = "{" + param.Replace("\r", "").Replace("\n", "").Replace("\\\\", "\\") + "}";

                // The service is called with the document as merged so far; the last argument 5
                // is passed through to the client unchanged.
                ret = hw_client.CallServiceMergeSeal(caUrl, mybyte, param, 5);

                // An empty reply ends the method with false; items merged before it have already
                // been written to PDFPath.
                if (ret.Length == 0)
                    return false;

                // FileMode.Create truncates the PDF and rewrites it with the service's reply, and
                // mybyte is replaced so the next item is sent the updated document. An empty list
                // skips the loop and returns true without calling the service.
                using (System.IO.FileStream fs = new System.IO.FileStream(PDFPath, System.IO.FileMode.Create))
                {
                    fs.Write(ret, 0, ret.Length);
                    fs.Flush();
                }
                mybyte = ret;
            }

            return true;
        }

        /// <summary>
        /// 合并深圳CA的签章
        /// </summary>
        private bool CombineWhithShenZhen(string PDFPath, List<string> SingLst)
        {
            // One library instance is reused for all items, and Init is called again at the start
            // of each. Results are compared as strings against "0"; resultFlag turns true only
            // after an item finishes, so an empty list returns false.
            bool resultFlag = false;
            string strExcutePath = this.GetType().Assembly.Location;
            strExcutePath = strExcutePath.Substring(0, strExcutePath.LastIndexOf("\\"));
            Assembly assmebly = Assembly.LoadFile(strExcutePath + "\\Interop.SZCAPDFSignComLib.dll");
            Type at = assmebly.GetType("SZCAPDFSignComLib.SZCAPdfSignerClass");
            object instance = System.Activator.CreateInstance(at);
            foreach (string item in SingLst)
            {
                MethodInfo cgm = at.GetMethod("Init");
                cgm.Invoke(instance, null);
                //设置要签章的文件
                cgm = at.GetMethod("SetSignFile");
                object result = cgm.Invoke(instance, new string[1] { PDFPath });
                // A SetSignFile failure returns at once, before StartSign, without calling
                // EndSign.
                if (result.ToString() != "0")
                    return false;

                cgm = at.GetMethod("StartSign");
                result = cgm.Invoke(instance, null);
                if (result.ToString() != "0")
                {
                    // Each false return after StartSign first calls EndSign; its result is ignored
                    // because the step before it has already failed.
                    cgm = at.GetMethod("EndSign");
                    result = cgm.Invoke(instance, null);
                    return false;
                }
                //合并签章信息
                cgm = at.GetMethod("CombineAllSign");
                result = cgm.Invoke(instance, new string[1] { item });
                if (result.ToString() != "0")
                {
                    cgm = at.GetMethod("EndSign");
                    result = cgm.Invoke(instance, null);
                    return false;
                }
                // A non-zero EndSign after a successful combine also fails the whole call, and the
                // remaining items are not processed.
                cgm = at.GetMethod("EndSign");
                result = cgm.Invoke(instance, null);
                if (result.ToString() != "0")
                    return false;

                resultFlag = true;
            }
            return resultFlag;
        }

        /// <summary>
        /// 合并广州证书普天的签章
        /// </summary>
        private bool CombineWhithGZQZ(string PDFPath, List<string> SingLst)
        {
            // Each item has the form "data☆flags". Branches are tested in order with Contains on
            // the flags part, so "x☆14" takes the first branch because it contains "1". Flags that
            // match none of 1, 4 or 6 leave resultFlag unchanged, and an item without '☆' throws
            // IndexOutOfRangeException.
            bool resultFlag = false;
            foreach (string item in SingLst)
            {
                if (item.Split('☆')[1].Contains("1"))
                {
                    resultFlag = XSSignatureframework.SignatureOperation.MergeRealSignature(PDFPath, item.Split('☆')[0]);
                }
                else if (item.Split('☆')[1].Contains("4"))
                {
                    resultFlag = PDFSerSign_AZT.MergeRealSignature(PDFPath, item.Split('☆')[0]);
                }
                else if (item.Split('☆')[1].Contains("6"))
                {
                    resultFlag = PDFSerSign_TZWY.MergeRealSignature(PDFPath, item.Split('☆')[0]);
                }
            }
            // The result comes from the last item that matched a branch; an empty list returns
            // false.
            return resultFlag;
        }
        /// <summary>
        /// Cdecl imports with ANSI strings; the functions return an unsigned status, and
        /// CombineWhithKaiTe treats 0 as success.
        /// </summary>
        public class EDCCom
        {
            [DllImport("EDCCom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern uint Com_EdcToCom(string strEdcPath, string strSummaryPath);

            [DllImport("EDCCom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern uint Com_PdfCom(string strPdfPath, string strSummaryPath, string strNewEDCPath);

            [DllImport("EDCCom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern uint Com_EdcCom(string strPdfPath, string strSummaryPath, string strNewEDCPath);

            [DllImport("EDCCom.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
            public static extern uint Com_GetSealCount(string strEdcPath);

        }

        /// <summary>
        /// StdCall imports with ANSI strings whose int results are status codes, with 0 meaning
        /// success in CombineWhithDeZhou. FileHash writes into the StringBuilder, and the builder's
        /// capacity sets the buffer size the native side receives.
        /// </summary>
        public class PDFSerSign
        {
            [DllImport("PDFManage.dll", EntryPoint = "GetSignCount", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int GetSignCount(string FileName);

            [DllImport("PDFManage.dll", EntryPoint = "GetSealCount", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int GetSealCount(string FileName);

            [DllImport("PDFManage.dll", EntryPoint = "VerifySign", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int VerifySign(string FileName, int Index);

            [DllImport("PDFManage.dll", EntryPoint = "AdobeMerge", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int AdobeMerge(string SourcePDF, string SignData);

            /// <summary>
            /// 摘要合并
            /// </summary>
            [DllImport("PDFManage.dll", EntryPoint = "MergeFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int MergeFile(string SourcePDF, string OriginPDF);

            /// <summary>
            /// 用章接口
            /// </summary>
            [DllImport("PDFManage.dll", EntryPoint = "MergeSeal", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int MergeSeal(string SourcePDF, string SignData);

            /// <summary>
            /// 获取文件摘要
            /// </summary>
            [DllImport("PDFManage.dll", EntryPoint = "FileHash", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int FileHash(string SourcePDF, StringBuilder HashData);
            /// <summary>
            /// 用章接口
            /// </summary>
            [DllImport("PDFManage.dll", EntryPoint = "MergeSealByFileName", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int MergeSealByFileName(string SourcePDF, string FileName, string SealData);
        }

        /// <summary>
        /// 天威诚信
        /// </summary>
        public class PDFSerSign_TZWY
        {
            /// <summary>
            /// No CharSet or calling convention is given, so strings are marshalled as ANSI, the
            /// platform's default convention applies, and the bool result is read as a 4-byte Win32
            /// BOOL. CombineWhithGZQZ uses it for flags containing "6" but neither "1" nor "4".
            /// </summary>
            [DllImport("MergeSignature.dll", EntryPoint = "MergeRealSignature")]
            public static extern bool MergeRealSignature(string fileName, string signInfo);
        }

        /// <summary>
        /// 安证通
        /// </summary>
        public class PDFSerSign_AZT
        {
            /// <summary>
            /// Same signature and default marshalling as PDFSerSign_TZWY but from a different DLL;
            /// CombineWhithGZQZ uses it for flags containing "4" but not "1".
            /// </summary>
            [DllImport("MergeRealSignature.dll", EntryPoint = "MergeRealSignature")]
            public static extern bool MergeRealSignature(string fileName, string signInfo);
        }       
    }
}
