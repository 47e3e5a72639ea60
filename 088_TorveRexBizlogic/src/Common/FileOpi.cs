// Written for TorveRex.Bizlogic: file helpers. The static helpers are 039's (QuaroNex)
// FileOpi, joined by derivation; TorveRex's callers copy through an instance (TBContext.FileOpi.Copy).
using System;
using System.Data;
using System.IO;

namespace TorveRex.Bizlogic.Common
{
    public class FileOpi : QuaroNex.Bizlogic.FileOpi
    {
        /// <summary>Copies a file (creating the target folder); false when the source is missing.</summary>
        public new bool Copy(string sourceFileName, string destFileName, bool overWrite = false)
        {
            return QuaroNex.Bizlogic.FileOpi.Copy(sourceFileName, destFileName, overWrite);
        }

        /// <summary>Size as text: B, KB, MB or GB with two decimals.</summary>
        public static string getFileSizeStr(long size)
        {
            if (size < 1024) return size + "B";
            if (size < 1024 * 1024) return (size / 1024.0).ToString("0.00") + "KB";
            if (size < 1024L * 1024 * 1024) return (size / 1024.0 / 1024.0).ToString("0.00") + "MB";
            return (size / 1024.0 / 1024.0 / 1024.0).ToString("0.00") + "GB";
        }

        /// <summary>True when any of the files is open elsewhere (cannot be opened exclusively).</summary>
        public static bool IsFileOccupied(string[] files)
        {
            foreach (string file in files)
            {
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    continue;
                }
                try
                {
                    using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                    }
                }
                catch (IOException)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Reads an XML text into a DataSet.</summary>
        public static DataSet ConvertXMLToDataSet(string xml)
        {
            DataSet ds = new DataSet();
            using (StringReader reader = new StringReader(xml))
            {
                ds.ReadXml(reader);
            }
            return ds;
        }
    }

    /// <summary>Folder helpers: 039's (QuaroNex) DirectoryOpi, joined by derivation.</summary>
    public class DirectoryOpi : QuaroNex.Bizlogic.DirectoryOpi
    {
        /// <summary>TruncateDirPath; with isRemove false the folder stays, emptied (061 lorvenia ProjectFileInfo).</summary>
        public static void TruncateDirPath(string Path, bool isCreate = false, bool isRemove = true)
        {
            QuaroNex.Bizlogic.DirectoryOpi.TruncateDirPath(Path, isCreate || !isRemove);
        }
    }

    /// <summary>Zip helpers over SharpZipLib: 039's (QuaroNex) ZipFile, joined by derivation.</summary>
    public class ZipFile : QuaroNex.Bizlogic.ZipFile
    {
        static ZipFile m_instance;

        public static new ZipFile Instance
        {
            get
            {
                if (m_instance == null) m_instance = new ZipFile();
                return m_instance;
            }
        }
    }
}

namespace TorveRex.Bizlogic.Common
{
    /// <summary>Rar extraction through WinRAR beside the program: 039's (QuaroNex) ZipFile.UnRar,
    /// joined by derivation (081 frmLightUpdate calls new RarFile().UnRar(folder, rarFile, password)).</summary>
    public class RarFile : QuaroNex.Bizlogic.ZipFile
    {
    }
}
