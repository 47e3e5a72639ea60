using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Alvorio.ZTB.QingBiao.Common;

namespace Alvorio.ZTB.QingBiao
{
    /// <summary>
    /// The bill-check plug-in's shared state: the context and the current project's information,
    /// set by the host before it calls an area class, and the look-up of the area class by its
    /// AreaIdent.
    /// </summary>
    public static class AlvoRioQD
    {
        public static QDContextInfo context = new QDContextInfo();

        /// <summary>XPath of the node, and name of its attribute, that hold the bill-check GUID (set by the host).</summary>
        public static string GUIDQingbiao_WJ;
        public static string GUIDQingbiao_DC;

        private static ProjectInfor projectInfor = new ProjectInfor();

        public static ProjectInfor GetProjectInfor()
        {
            return projectInfor;
        }

        public static void SetProjectInfor(ProjectInfor infor)
        {
            projectInfor = infor;
        }

        /// <summary>
        /// Creates the area class of this assembly marked with the area id (and, where several share
        /// it, the area name); the class marked for area "0" and the project type is the fallback.
        /// </summary>
        public static QDBase CreateQD(string areaId, string areaName, string xmType)
        {
            var marked = typeof(AlvoRioQD).Assembly.GetTypes()
                .Where(t => typeof(QDBase).IsAssignableFrom(t) && !t.IsAbstract)
                .SelectMany(t => t.GetCustomAttributes(typeof(AreaIdentAttribute), false).Cast<AreaIdentAttribute>().Select(a => new { Type = t, Ident = a }))
                .ToList();
            var hit = marked.Where(m => m.Ident.AreaId == areaId)
                .OrderByDescending(m => m.Ident.AreaName == areaName)
                .ThenByDescending(m => m.Ident.XMType == xmType)
                .FirstOrDefault(m => m.Ident.AreaName == "" || m.Ident.AreaName == areaName);
            if (hit == null)
            {
                hit = marked.FirstOrDefault(m => m.Ident.AreaId == "0" && m.Ident.AreaName == "" && m.Ident.XMType == xmType);
            }
            Type type = hit == null ? typeof(QDCommonImp) : hit.Type;
            return (QDBase)Activator.CreateInstance(type, true);
        }
    }

    /// <summary>The current project's area and types.</summary>
    public class ProjectInfor
    {
        public string AreaName = "";
        public string XMType = "";
        public string BiaoDuanType = "";
        public string UseZBTempCode = "";
    }
}

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>The bill-check state shared between the host and the area classes.</summary>
    public class QDContextInfo
    {
        /// <summary>The area folder (under the program folder) that holds the area's schema files.</summary>
        public string Area = "";
        public string XSDCheckArea = "";
        public string XMType = "";
        /// <summary>The bill file's type, as the number of a TBContext.EconType.</summary>
        public string QDType = "0";
        public string QDVersion = "";
        public string NormalQDVersion = "";
        public string TBQDVersion = "";
        public string ZBQDVersion = "";
        public string GetVersionType = "";
        public Dictionary<string, string> QDVersionDic = new Dictionary<string, string>();
        /// <summary>Path of the hand-over area tool; when set, checks go through ZtbQingBiaoProxy.</summary>
        public string QDHandAreaPath = "";
        public string CustomNode = "";
        public string TemplateTmpPath = "";
        public string ZBDecryptQDPath = "";

        // The area's bill-check settings (read by ComFunction); empty means the built-in defaults.
        public string EconGCInfo = "";
        public string QDFilter = "";
        public string ZBQDFilter = "";
        public string Tips = "";
        public Dictionary<string, string[]> QDHashTable = new Dictionary<string, string[]>();
        public Dictionary<string, string> QDVersionAttr = new Dictionary<string, string>();
    }

    /// <summary>Marks an area class: area id, area name, check area, project type and two further keys.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AreaIdentAttribute : Attribute
    {
        public string AreaId { get; private set; }
        public string AreaName { get; private set; }
        public string CheckArea { get; private set; }
        public string XMType { get; private set; }
        public string BiaoDuanType { get; private set; }
        public string Version { get; private set; }

        public AreaIdentAttribute(string areaId, string areaName, string checkArea, string xmType, string biaoDuanType, string version)
        {
            AreaId = areaId;
            AreaName = areaName;
            CheckArea = checkArea;
            XMType = xmType;
            BiaoDuanType = biaoDuanType;
            Version = version;
        }
    }

    /// <summary>Holds the bill file enums the area classes name as TBContext.Econ / TBContext.EconType.</summary>
    public class TBContext
    {
        /// <summary>Which bill a file is: tender, bid, list, or the tender form.</summary>
        public enum Econ
        {
            ZB,
            TB,
            QD,
            标单文件
        }

        /// <summary>The storage form of a bill file.</summary>
        public enum EconType
        {
            Unknown,
            DotZLib,
            OCXZip,
            dat,
            mdb
        }
    }

    // The constants below are named by the area classes but their values are not in the repo:
    // codes and names are given their own names as values (the SQL prefix is read from its
    // caller, which filters the result by Field and reads Value).
    public static class XMTypeEnum
    {
        public const string JianZhuGongChengBuTong = "JianZhuGongChengBuTong";
        public const string JiDianGongChengBuTong = "JiDianGongChengBuTong";
        public const string HuoWuMaoYi = "HuoWuMaoYi";
    }

    public static class BiaoDuanTypeEnum
    {
        public const string ZHENGTI = "ZHENGTI";
    }

    public static class XMLNodeName
    {
        public const string NODE_VER = "NODE_VER";
    }

    public static class QDConstant
    {
        public const string BJFile = "BJFile";
        public const string PricingInfo = "PricingInfo";
    }

    public static class ZBConsts
    {
        public const string UseZBTempCode_True = "UseZBTempCode_True";
        public const string EconExecuteSql3 = "select Field, [Value] from ";
    }

    public static class Golobal
    {
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(Golobal));
    }

    public static class JSONHelper
    {
        public static string JsonSerializer(System.Data.DataTable dt)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(dt);
        }
    }

    /// <summary>Result of a ZtbQingBiaoProxy call.</summary>
    public class QingBiaoInfo
    {
        public string Message = "";
        public string ErrorInfo = "";
    }
}
