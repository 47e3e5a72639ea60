// Stand-in for the tender-file (招标文件) engine of the province's tender receiving (ReceiveZbViewModel_Hun): reading a
// tender workbook (ZTBHelper, ReadExcelFromERP), taking it into the unit work (DataCacheHelper), turning its template
// into office files (OfficeConvert), compiling, encrypting and signing the bid (BidCompilerFactory, EncryptionLib,
// CompilerHelper). No part holds the engine and nothing shows its file formats: as a whole engine it is not rebuilt.
// The stand-in reads no tender (InitData is false, so the code's own "招标文件初始化失败" path shows), has no local
// compiler (Create gives null), converts and encrypts nothing and signs nothing (false). Zipping a folder is real.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.GCTree;

namespace Alvorio.WPF.ZaoJia.ViewModel.Views.Ztb
{
    /// <summary>The sheets of a tender workbook (values chosen, in the order the receiving lists them).</summary>
    public enum Sheet
    {
        封面 = 1,
        签字 = 2,
        招标公告 = 3,
        有关名词解释 = 4,
        投标书及投标书附表 = 5,
        投标保函格式 = 6,
        法定代表人身份证明书 = 7,
        法定代表人授权委托证明书 = 8,
        资格审查资料 = 9,
        诚信合同信用考核 = 10,
        招标文件答疑澄清与修改函 = 11,
        技标文件 = 12,
        技标文件附表1人员资格背景信息 = 13,
        技标文件附表2拟投入本工程的主要人员 = 14,
        技标文件附表3拟投入人员简历表 = 15,
        技标文件附表4人员简历表 = 16,
        技标文件附表5劳动合同证明 = 17,
        技标文件附表7投标文件修改勘误表 = 18,
        施工组织设计 = 19,
        开标一览表 = 20,
        投标价格表 = 21,
        投标价格表封面 = 22,
        分包计划表 = 23,
        施工组织设计修改勘误表 = 24,
        开标一览表落款 = 25,
        开标一览表明细表GCDWHZ = 26,
        投标价格表预算单价 = 27,
        工程量清单单项汇总表GCDWHZ = 28,
        招标公告_GC = 29,
        工程量清单报价校核表 = 30,
        招标公告表投标人 = 31,
        投标价格表分类汇总表承包人 = 32,
        投标人报价单位 = 33,
        投标价格表承包人 = 34,
        单价表1 = 35,
        单价表2 = 36,
        单价表3 = 37,
    }

    /// <summary>The open program's values the receiving reads.</summary>
    public static class Project
    {
        /// <summary>This machine's code, to which tender files are bound; none is made here.</summary>
        public static string SafeCode
        {
            get { return ""; }
        }

        /// <summary>The folder for temporary files.</summary>
        public static string TempDirPath
        {
            get { return Path.Combine(Path.GetTempPath(), "Alvorio.Provice.ZenbeNo"); }
        }

        public static DataCacheHelper CurDataCache { get; } = new DataCacheHelper();
    }

    /// <summary>The folder names of the tender files.</summary>
    public static class ZbConstant
    {
        /// <summary>The folder a tender's template is unpacked in (name chosen).</summary>
        public const string RV_NAME = "ZbReceive";
    }

    public class ReadExcelFromERP
    {
    }

    public class ZTBHelper : IDisposable
    {
        readonly ReadExcelFromERP reader;

        public ZTBHelper(ReadExcelFromERP reader)
        {
            this.reader = reader;
        }

        public string MachineCode { get; set; }

        /// <summary>Reads the tender file; the stand-in reads none.</summary>
        public bool InitData(string path)
        {
            return false;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The data of the open project as the receiving takes a tender into it.</summary>
    public class DataCacheHelper
    {
        /// <summary>The open project; set by whoever opens it.</summary>
        public static XmProject_Data CurrentXm { get; set; }

        public XmProject_Data GetXmData()
        {
            return CurrentXm;
        }

        /// <summary>The unit work open in the tree.</summary>
        public DwgcTreeModel GetCurGcTreeNode()
        {
            return new DwgcTreeModel { Pro = TreeParameter.CurrentGcxx };
        }

        /// <summary>Takes the tender's sheets into the open unit work; the stand-in takes none.</summary>
        public bool SetCurGcFromZtbData_ZenbeNo(string path, List<int> sheets, List<int> restoredSheets, DwexInfo info, string password)
        {
            return false;
        }
    }

    public class DwexInfo
    {
        /// <summary>The project type the tender is read as.</summary>
        public string ProTypePrj { get; set; }
    }

    public static class ProTypeInfo
    {
        /// <summary>The unit work's project type, else the one the project's information sheet gives.</summary>
        public static string getProTypePrj(string unitType, XmProject_Data xm)
        {
            if (!string.IsNullOrEmpty(unitType) || xm == null || xm.gGcList == null || xm.gGcList.Count == 0)
                return unitType;
            return xm.gGcList[0].Gcxx.GCLB;
        }
    }

    public class OfficeConvert
    {
        /// <summary>Turns the tender's template into office files in folder; the stand-in only makes the folder.</summary>
        public void LoadFromDwexTemp(string template, string folder, bool overwrite, Func<string, bool> beforeSave)
        {
            Directory.CreateDirectory(folder);
        }
    }

    public static class ZIPHelper
    {
        /// <summary>Zips the folder into zipFile; false when the zip exists already or the folder does not.</summary>
        public static bool ZipByPath(string zipFile, string folder)
        {
            if (File.Exists(zipFile) || !Directory.Exists(folder))
                return false;
            ZipFile.CreateFromDirectory(folder, zipFile);
            return true;
        }
    }

    public enum CreateType
    {
        Local,
    }

    public abstract class BidCompiler
    {
        public string[] FilesGuid { get; set; }
        public string XmGuid { get; set; }
        public string Tbr { get; set; }

        public abstract bool CreateBid(string tender, string[] paths, string target);
    }

    public static class BidCompilerFactory
    {
        /// <summary>The bid compiler of the kind; none is installed here.</summary>
        public static BidCompiler Create(CreateType type)
        {
            return null;
        }
    }

    public class CompilerHelper
    {
        /// <summary>Signs the bid file; the stand-in signs nothing.</summary>
        public bool BidSignFile(string file, string xmGuid, string password, object certificate)
        {
            return false;
        }
    }

    public static class EncryptionLib
    {
        public static class EncryptionFileNZ
        {
            /// <summary>Writes the encrypted bid file target from the zip; the stand-in writes none.</summary>
            public static void DecryptFileWithName(string target, Stream zip, string tender)
            {
            }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Model.GCTree
{
    /// <summary>A unit work's node of the project tree.</summary>
    public class DwgcTreeModel
    {
        public ZaoJia_Property Pro { get; set; }
    }
}
