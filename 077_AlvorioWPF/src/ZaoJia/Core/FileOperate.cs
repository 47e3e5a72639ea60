// Own code written for the build: no part holds this FileOperate (Alvorio.Frame.Common.FileOperate in 092 is a
// different, web-upload helper). Written from its callers: 085/070 GalnoRia.App save every open project to
// Data\Restore after a crash with getInstance().SaveFile(xm, path, SaveOptionalEnum, 89, false, false);
// 044's GchzMobanSetViewModel reads and clears FileOperate.errMsg after an operation.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class FileOperate
    {
        /// <summary>The last error message; the callers show it and clear it.</summary>
        public static string errMsg = "";

        private static FileOperate instance;
        private static readonly object instanceLock = new object();

        public static FileOperate getInstance()
        {
            lock (instanceLock)
            {
                if (instance == null)
                    instance = new FileOperate();
                return instance;
            }
        }

        /// <summary>
        /// Writes the project (XmProject_Data serializes itself through GetObjectData) to path, creating the
        /// folder. On failure the message goes to errMsg and false is returned.
        /// </summary>
        public bool SaveFile(XmProject_Data xm, string path, SaveOptionalEnum senum, int version, bool b1, bool b2)
        {
            try
            {
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    new BinaryFormatter().Serialize(fs, xm);
                }
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                GlobalZaoJia.WriteLog("保存文件失败：" + ex.Message);
                return false;
            }
        }
    }
}
