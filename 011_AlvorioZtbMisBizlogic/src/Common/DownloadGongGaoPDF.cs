/*
 * Serves stored PDF attachments for download by AttachGuid. ProcessRequest looks the attachment up
 * in ZHGL_AttachInfo_YeWu and refuses it unless its ClientType is in a fixed list. It then streams
 * the attachment from the FilePath recorded there or, when that is blank, from Frame_AttachStorage
 * in the database named by the attachment's connection config, either as a file or as stored
 * bytes. Every source goes through ResumeDownload, which honours Range and If-Range headers and
 * writes the body in 10 KB chunks. Errors are written as plain text through NoFound, which ends
 * the response.
 */
using System.Data;
using System.Web;
using System.IO;
using System;
using Alvorio.Frame.Bizlogic.AttachStorageInfo;
using Alvorio.MisBizLogic2;
using System.Collections.Generic;


namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public class DownloadGongGaoPDF : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            string AttachGuid;
            try
            {
                // A missing AttachGuid parameter makes ToString throw, which lands in the catch
                // and reports a bad URL.
                AttachGuid = DB.SQL_Encode(context.Request.QueryString["AttachGuid"].ToString());
            }
            catch
            {
                NoFound(context, "参数URL错误，找不到需要的AttachGuid!");
                return;
            }
            //长度
            int Flength = 0;

            // Only rows whose contenttype is application/pdf match, so any other attachment takes
            // the not-found branch below.
            DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("select * from ZHGL_AttachInfo_YeWu where attachguid = '" + AttachGuid + "' and contenttype = 'application/pdf'");

            if (dv.Count == 0)
            {
                NoFound(context, "传入的AttachGuid找不到链表数据，请联系系统管理员！");
                //不进行后面的代码。
                return;
            }

            try
            {
                Flength = Convert.ToInt32(dv[0]["AttachLength"]);
            }
            catch 
            { 
                //留空  
            }

            // 明确需要访问的附件类型。
            List<String> fileCodeList = new List<string>() { "J035", "J034", "Z189", "Q009", "LQ002", "J066", "Z188", "J115", "Z196", "Q010", "LQ010", "T003","Q001" };

            // ClientType must be one of the listed file codes; any other value is refused, and the
            // message shows the code.
            if (!fileCodeList.Contains(Convert.ToString(dv[0]["ClientType"])))
            {
                NoFound(context, "无权下载此文件！FileCode:" + Convert.ToString(dv[0]["ClientType"]));
                return;
            }


            try
            {
                if (!Convert.ToString(dv[0]["FilePath"]).Equals(string.Empty))
                {
                    // A direct FilePath is mapped to a physical path on the server; when
                    // ResumeDownload returns false, the method returns without reaching
                    // Response.End.
                    if (!ResumeDownload(context, context.Server.MapPath(Convert.ToString(dv[0]["FilePath"])), Convert.ToString(dv[0]["AttachFileName"])))
                    {
                        return;
                    }                   
                }
                else 
                {
                    // With no direct path, the storage table is read from the database named by
                    // Attach_ConnectionStringName, falling back to Frame_ConnectionString when
                    // that config gives no connection string.
                    string connstr = new DB_Frame_AttachConfig().GetDetail(dv[0]["Attach_ConnectionStringName"].ToString()).Attach_ConnectionString;
                    if (string.IsNullOrEmpty(connstr))
                    {
                        connstr = Conn.GetConnectionString("Frame_ConnectionString");
                    }
                    DataView dv1 = DB.ExecuteDataView("Select * from Frame_AttachStorage Where AttachGuid='" + AttachGuid + "'",connstr);
                    if (dv1.Count > 0)
                    {
                        ////如果是文件获取文件流
                        if (Convert.ToString(dv1[0]["FilePath"]) != "")
                        {
                            //存在文件路径就读取文件中该路径下的附件
                            string fPath = HttpContext.Current.Server.MapPath(dv1[0]["FilePath"].ToString());
                            if (!File.Exists(fPath))
                            {
                                NoFound(context, "文件服务器上找不到对应的附件信息！");
                            }
                            if (!ResumeDownload(context, fPath, Convert.ToString(dv1[0]["AttachFileName"])))
                            {
                                return;
                            }                            
                        }
                        else
                        {
                            //不存在文件路径从数据库表中取附件内容
                            MemoryStream stream = new MemoryStream((byte[])dv1[0]["Content"]);
                            // Bytes from the Content column are streamed under the file name and
                            // upload time from the first lookup; these also build the ETag and
                            // Last-Modified headers.
                            if (!ResumeDownload(context, stream, Convert.ToString(dv[0]["AttachFileName"]), Convert.ToDateTime(dv[0]["UploadDateTime"])))
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        NoFound(context, "找不到对应的附件信息！");
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a file that cannot be opened, are reported by their message.
                NoFound(context, ex.Message);
                return;
            }
            // Reached after ResumeDownload returned true.
            context.Response.End();
        }


        /// <summary>
        /// 判断请求是否为断点续传
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="filePath"></param>
        /// <param name="attachFileName"></param>
        /// <returns></returns>
        private bool ResumeDownload(HttpContext httpContext, string filePath, string attachFileName)
        {
            // FileShare.ReadWrite lets the file open while other processes hold it for writing.
            // The file's UTC last write time is passed as the upload time, and the overload below
            // closes the stream.
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            return ResumeDownload(httpContext, fileStream, attachFileName, File.GetLastWriteTimeUtc(filePath));
        }

        
            
        

        /// <summary>
        /// 处理下载附件的过程中断网或其他原因引起下载失败后，
        /// 重新发送请求
        /// 客户端可以先获取已经下载的附件长度，
        /// 然后通过请求参数（如关键字"Range"）将长度传到服务端，作为请求的下载开始点。
        /// </summary>
        private bool ResumeDownload(HttpContext httpContext, Stream fileStream, string attachFileName,DateTime uploadDateTime)
        {
            // Returns false when the request is refused or writing fails; callers then return
            // without ending the response.
            httpContext.Response.Clear();
            bool IsSuccess = true;
            try
            {
                long startBytes = 0;
                int packSize = 1024 * 10;    //分块读取，每块10K bytes

                BinaryReader reader = new BinaryReader(fileStream);

                long fileLength = fileStream.Length;

                // The "r" format yields the RFC 1123 date form that HTTP uses for Last-Modified.
                string lastUpdateTiemStamp = uploadDateTime.ToString("r");

                // The ETag joins the URL-encoded file name and that timestamp, so it changes when
                // either the name or the time changes.
                string eTag = HttpUtility.UrlEncode(attachFileName, System.Text.Encoding.UTF8) + lastUpdateTiemStamp;
                

                if (fileLength > Int64.MaxValue)
                {
                    NoFound(httpContext, "文件过大！");
                    return false;
                }

                // A resuming client sends the ETag back in If-Range. Quotes are stripped before
                // comparing, and a mismatch answers 412 so the client restarts the whole download.
                if (httpContext.Request.Headers["If-Range"] != null)
                {
                    // 此处是用户端进来的第二次请求的时候才触发
                    // 目的存断点续传
                    if ((httpContext.Request.Headers["If-Range"].Replace("\"", "") != eTag))
                    {
                        // 附件在服务器被改动过了，因此要求用户重新下载这个附件
                        httpContext.Response.StatusCode = 412;
                        return false;
                    }
                }
                try
                {
                    httpContext.Response.Clear();


                    if (httpContext.Request.Headers["Range"] != null)
                    {
                        //客户端数据请求idm
                        httpContext.Response.StatusCode = 206;
                        // Example: "bytes=1000-" splits into ["bytes","1000",""], so startBytes is
                        // 1000 and the rest of the file from there is sent; an end value is never
                        // used. "bytes=-500" gives an empty second item, so the conversion throws
                        // and the inner catch returns false.
                        string[] range = httpContext.Request.Headers["Range"].Split(new char[] { '=', '-' });
                        startBytes = Convert.ToInt64(range[1]);
                        // A start before zero or at or past the end returns false with status 206
                        // already set and no body written.
                        if (startBytes < 0 || startBytes >= fileLength)
                        {
                            return false;
                        }
                        //从下载终止的地方开始发送
                        //从第startBytes字节开始，因为已经传输了startBytes个字节；
                        if (range.Length == 3)
                        {

                            if (startBytes < 0 || startBytes >= fileLength)
                            {
                                return false;
                            }
                        }
                    }



                    httpContext.Response.Buffer = false;
                    httpContext.Response.AddHeader("Accept-Ranges", "bytes");
                    httpContext.Response.AppendHeader("ETag", "\"" + eTag + "\"");
                    httpContext.Response.AppendHeader("Last-Modified", lastUpdateTiemStamp);
                    httpContext.Response.ContentType = "application/octet-stream";

                    httpContext.Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(attachFileName, System.Text.Encoding.UTF8).Replace("+", "%20"));
                    // Content-Length is the remaining byte count: for a 5000-byte file with
                    // startBytes 1000 it is 4000.
                    httpContext.Response.AddHeader("Content-Length", (fileLength - startBytes).ToString());

                    httpContext.Response.AddHeader("Connection", "Keep-Alive");
                    httpContext.Response.ContentEncoding = System.Text.Encoding.UTF8;

                    // For that case the header reads "bytes 1000-4999/5000"; a start of zero sends
                    // no Content-Range.
                    if (startBytes > 0)
                    {
                        //必须有这个语句，否则出错
                        httpContext.Response.AddHeader("Content-Range", string.Format("bytes {0}-{1}/{2}", startBytes, fileLength - 1, fileLength));
                    }
                    ////将文件的指针移动到要下载的位置
                    reader.BaseStream.Seek(startBytes, SeekOrigin.Begin);
                    ////全部要发送的次数；将要发送的全部长度／每次读取的大小，
                    int maxCount = (int)Math.Ceiling((fileLength - startBytes + 0.0) / packSize);

                    ////逐步发送，每次发送大小为packSize
                    for (int i = 0; i < maxCount && httpContext.Response.IsClientConnected; i++)
                    {
                        // ReadBytes returns fewer bytes on the last chunk. With Buffer off, each
                        // Flush sends a chunk as soon as it is read, and the loop stops once the
                        // client disconnects.
                        httpContext.Response.BinaryWrite(reader.ReadBytes(packSize));
                        httpContext.Response.Flush();
                    }
                }
                catch
                {
                    IsSuccess = false;
                }
                finally
                {
                    // Both the reader and the underlying stream are closed here, so neither can be
                    // reused by the caller.
                    reader.Close();
                    fileStream.Close();
                }
            }
            catch
            {
                IsSuccess =false;
            }
           
            return IsSuccess;
        }


        /// <summary>
        /// NoFound
        /// </summary>
        /// <param name="context"></param>
        /// <param name="ErroDes"></param>
        private void NoFound(HttpContext context, string ErroDes)
        {
            // Writes the message as plain text after any output already sent, then ends the
            // response.
            context.Response.Write("系统出现异常:"+ErroDes);
            context.Response.End();

        }

        private void NoLog(HttpContext context)
        {
            context.Response.Write("Log Fail!");
            context.Response.End();
        }

        public bool IsReusable
        {
            get
            {
                // False, so ASP.NET does not reuse this handler instance for another request.
                return false;
            }
        }
    }
}
