/*
 * Extracts an archive into a target folder, then records the files found there in Parmas, keyed by
 * file name, with each entry's full path and extension.
 */
using TorveRex.Bizlogic.Common;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorveRex.UI.RaldaRio
{
    public class UnZipCYNONEX
    {

        /// <summary>
        /// Replaced on each getFileName call; it holds only files directly in the folder, not files
        /// in subfolders.
        /// </summary>
        public Dictionary<string, string[]> Parmas;//解压后的文件
        /// <summary>
        /// 界面解压字符串
        /// </summary>
        /// <param name="cynonex">水利清单文字路径</param>
        /// <param name="unzippath">解压后文件目录</param>
        /// <returns>错误信息，成功时为空</returns>
        public string UnzipCYNONEX(string cynonex, string unzippath)
        {
            string errorinfo = "";
            // An existing target folder is deleted first, so files left from an earlier extraction
            // do not show up in Parmas.
            if (Directory.Exists(unzippath))
            {
                FileOpi.Delete(unzippath);
            }

            try
            {
                ZipFile zipFile = new ZipFile();
                zipFile.UnZipFile(cynonex, unzippath,"");
                //获取到解压文件列表
                getFileName(unzippath);

            }catch(Exception)
            {
                // Any exception from extraction or listing gives this one fixed message; on
                // success the empty string is returned.
                errorinfo = "投标清单有误，请尝试重新导入水利清单！";
            }


            return errorinfo;

        }
    
        /// <summary>
        /// File names are unique within one folder, so Add never meets a duplicate key. Extension
        /// keeps its leading dot, so "a.xml" gives ".xml".
        /// </summary>
        public void getFileName(string path)
        {
            //存储文件信息
            Parmas = new Dictionary<string, string[]>();

            //遍历文件夹
            DirectoryInfo folder = new DirectoryInfo(path);

            foreach (FileInfo file in folder.GetFiles())
            {
                string[] file1 = new string[2];
                file1[0] = file.FullName;
                file1[1] = file.Extension;
                Parmas.Add(file.Name, file1);
            }

        }
    }
}
