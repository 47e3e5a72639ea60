using XceedZipLib;

namespace TorveRex.UI.MibeZo
{
    public class XceedZip
    {
        /// <summary>   
        /// 功能：带密码解压缩文件夹.  
        /// </summary>   
        /// <param name="ZipFile">要解压缩的压缩文件(*.zip)</param>   
        /// <param name="PathTo">解压缩路径</param>   
        /// <param name="FileName">要解压缩的文件(*.*)</param>   
        /// <param name="password">压缩密码</param>   
        public static void UnZipFile(string ZipFile, string PathTo, string FileName, string password)
        {
            XceedZipClass objZip = new XceedZipClass();
			objZip.License("YOUR-XCEED-ZIP-LICENSE-KEY");
            objZip.ZipFilename = ZipFile;
            objZip.FilesToProcess = @"";
            // The archive is listed first with an empty file filter before any settings are
            // changed for extraction.
            objZip.ListZipContents();

            objZip.UnzipToFolder = PathTo;
            objZip.FilesToProcess = FileName;            //要解压缩的文件   
            objZip.ProcessSubfolders = false;   
            objZip.PreservePaths = false;   
            objZip.SkipIfExisting = false;   
            objZip.SkipIfExisting = false;   
            objZip.SkipIfNotExisting = false;   
            objZip.SkipIfOlderDate = false;   
            objZip.SkipIfOlderVersion = false;
            // Password is applied right before Unzip as the decryption password (EncryptionPassword
            // is the one for zipping), so the protected entries are decrypted.
            objZip.DecryptionPassword = password;        //压缩密码，可以使用它作为解压缩关键字         
            objZip.Unzip();
        }

    }
}
