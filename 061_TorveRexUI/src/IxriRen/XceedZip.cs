/*
 * Extracts one named entry from a password-protected zip archive into a folder through the Xceed
 * Zip component. Folder structure is flattened, and no file is skipped because it already exists
 * or is older.
 */
using XceedZipLib;

namespace TorveRex.UI.IxriRen
{
    public class XceedZip
    { 
        //Zip解压解密码
        public static void UnZipFile(string ZipFile, string PathTo, string FileName, string password)
        {
            XceedZipLib.XceedZipClass xceedZipClass = new XceedZipLib.XceedZipClass();
            xceedZipClass.License("XCEED-LICENSE-KEY-PLACEHOLDER");
            xceedZipClass.ZipFilename = ZipFile; //压缩包所在目录
            // FilesToProcess is cleared so that ListZipContents covers the whole archive; it is
            // then set to the single entry before Unzip.
            xceedZipClass.FilesToProcess = "";
            xceedZipClass.ListZipContents();
            xceedZipClass.UnzipToFolder = PathTo; //解压到这个目录
            xceedZipClass.FilesToProcess = FileName; //需要解压的文件
            // With subfolders and stored paths off, the entry lands directly in PathTo.
            xceedZipClass.ProcessSubfolders = false;
            xceedZipClass.PreservePaths = false;
            xceedZipClass.SkipIfExisting = false;
            xceedZipClass.SkipIfExisting = false;
            xceedZipClass.SkipIfNotExisting = false;
            xceedZipClass.SkipIfOlderDate = false;
            xceedZipClass.SkipIfOlderVersion = false;
            // The decryption password (EncryptionPassword is the one for zipping).
            xceedZipClass.DecryptionPassword = password;
            xceedZipClass.Unzip();
        }
    }
}
