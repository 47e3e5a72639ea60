/*
 * Wraps ZipTool for two transfer steps: listing and extracting a downloaded zip into its own
 * folder, and zipping cached files into a GUID-named archive that is POSTed to a configured URL.
 * Both methods report failure through an out error message instead of throwing, and they log
 * exceptions. Shared state lives in GlobalParams. Extraction sets IsZip, and upload reads
 * assemblyDir, fileCachePathList and fileDestPath, so these must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;

namespace App_SignUtility.Business
{
    public class DownloadUploadMultipleFiles
    {
        /// <summary>
        /// 【方法】 获取下载文件并 将文件解压缩
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static List<string> GetDownloadZipFileNamesAndDeCompressFile(FileInfo fileInfo, out string errMsg)
        {
            try
            {
                errMsg = string.Empty;

                // Listing entries also proves the file opens as a zip. An unreadable archive
                // yields null from ZipTool, and an empty one counts as failure but still returns
                // its list.
                List<string> fileInZips = ZipTool.GetAllFileName(fileInfo.FullName);
                if ((null == fileInZips) || (0 == fileInZips.Count))
                {
                    errMsg = "获取压缩文件中的文件名称失败。";

                    return fileInZips;
                }

                // Files are extracted beside the zip, overwriting same-named files. On failure the
                // entry list is still returned, so callers must check errMsg rather than the list.
                if (!ZipTool.DeCompressFile(fileInfo.FullName, fileInfo.DirectoryName))
                {
                    errMsg = "文件解压失败。";

                    return fileInZips;
                }

                // IsZip is set only after both listing and extraction have succeeded.
                GlobalParams.IsZip = true;

                return fileInZips;
            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
                errMsg = "获取下载zip包与解压时出现异常。";

                // Only an exception yields null here; the other failures return the list with
                // errMsg set.
                return null;
            }
        }

        /// <summary>
        /// 【方法】  压缩文件  并上传
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool CompressFileAndUpload(out string errMsg)
        {
            try
            {
                errMsg = string.Empty;

                // assemblyDir is joined by plain concatenation, so it needs a trailing separator.
                string zipPath = GlobalParams.assemblyDir + @"Cache\";

                string aliasFileName = CommTool.GenerateGuid();

                // Passing true adds each cached file's sibling .xml as well, when one exists.
                bool nCode = ZipTool.CompressFile(GlobalParams.fileCachePathList, zipPath, aliasFileName, true);

                //文件完整路径名
                var fileName = zipPath + aliasFileName + ".zip";

                if (!nCode)
                {
                    LogHelper.LogMessage("压缩文件失败..." + fileName);
                    errMsg = "压缩文件失败。";

                    return false;
                }

                WebClient client = new WebClient();

                byte[] bytes = null;

                try
                {
                    // The multipart POST throws on network errors or error status codes, and the
                    // inner catch handles that case.
                    bytes = client.UploadFile(new Uri(GlobalParams.fileDestPath), "POST", fileName);

                    //获取服务器返回信息 
                    string responseTxt = System.Text.Encoding.UTF8.GetString(bytes);

                    LogHelper.LogMessage("文件上传请求响应..." + responseTxt);

                    client.Dispose();

                    return true;
                }
                catch (Exception er)
                {
                    client.Dispose();
                    LogHelper.LogMessage("上传文件异常，URL：" + fileName);
                    LogHelper.LogException(er);
                    errMsg = "上传文件异常：" + er.Message;
                    return false;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
                errMsg = "压缩文件或上传时发生异常";

                return false;
            }
        }
    }
}
