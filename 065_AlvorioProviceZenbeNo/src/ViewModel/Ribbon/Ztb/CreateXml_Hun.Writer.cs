// Own code written for the build: the state and rows of the province's bid data-file writer (CreateXml_Hun), which no part
// holds. The writer takes ZaoJia_Property as a column definition of a data-file table (its column and table names, value,
// check limits and unit flag), where 083's ZaoJia_Property is the unit work; so that one is written here, nested in the
// writer, where it shadows 083's inside this class only. Only the members the writer reads.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public partial class CreateXml_Hun
    {
        /// <summary>A pricing-procedure line of a bid section (叫价窗): its name and formula.</summary>
        public class EconomicRecord
        {
            public string Name { get; set; }
            public string Solsatia { get; set; }
        }

        /// <summary>A column of a data-file table: where it stands, its type, its value and the checks on it.</summary>
        public class ZaoJia_Property
        {
            /// <summary>The columns of the tables being written.</summary>
            public static List<ZaoJia_Property> PropertyItems { get; } = new List<ZaoJia_Property>();

            /// <summary>The table (module) the column belongs to.</summary>
            public int Mid { get; set; }
            public string ColTableName { get; set; }
            public string ColName { get; set; }
            public string Name { get; set; }
            public string Dtype { get; set; }
            public string ColType { get; set; }
            public string Value { get; set; }
            public string RegUpper { get; set; }
            public string RegLower { get; set; }
            /// <summary>The unit text that marks an amount to be scaled by Flag (W, Q, E, B, S, G).</summary>
            public string RegUnityScore { get; set; }
            public string Flag { get; set; }
        }

        /// <summary>A check rule the data file carries for the columns of a table.</summary>
        public class RegIdentifier
        {
            public static List<RegIdentifier> RegItems { get; } = new List<RegIdentifier>();

            public string ColTableName { get; set; }
            public string Reg { get; set; }
            public string EncReg { get; set; }
            public string Message { get; set; }
            public string Radix { get; set; }
            public string Prop { get; set; }
            public string SendType { get; set; }
            public string ColType { get; set; }
            public string Dtype { get; set; }
            public string Nvalue { get; set; }
        }

        /// <summary>A table of the data file; Value "1" marks a table written once (not a repeating one).</summary>
        public class ZaoJia_DataTable
        {
            public static List<ZaoJia_DataTable> DataTableItems { get; } = new List<ZaoJia_DataTable>();

            public int Mid { get; set; }
            public string TableName { get; set; }
            public string Value { get; set; }
        }

        /// <summary>An agent (代理机构) by its code.</summary>
        public class AgentInfo
        {
            public string Agent { get; set; }
            public string GCDBBM { get; set; }

            public string GetCurrentAgentInfo()
            {
                return Agent;
            }
        }

        public static class MyCurrentAgent
        {
            public static AgentInfo Agent { get; } = new AgentInfo();
        }

        public static class ZaoJia_ZenbeNo
        {
            public static AgentInfo Subsystem { get; } = new AgentInfo();
        }

        /// <summary>Checks a written data file: "0" when it reads as a whole XML document, else what is wrong.</summary>
        public class Tool
        {
            public string Yanzheng(string file, string diqu)
            {
                if (!File.Exists(file))
                {
                    return "1";
                }
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(file);
                    return "0";
                }
                catch (XmlException ex)
                {
                    return ex.Message;
                }
            }
        }

        public class FlowdocItem
        {
            public string Name { get; set; }
            public FlowdocItem Child { get; set; }
        }

        /// <summary>The project being written: its sections, each with the unit work below it.</summary>
        public class WriterContext
        {
            public List<FlowdocItem> FlowdocItems { get; } = new List<FlowdocItem>();
        }

        public class SectionInfo
        {
            public string TenderProjectName { get; set; }
            /// <summary>1 for a data-file generator, 2 for a loader.</summary>
            public int MarkUp { get; set; }
        }

        public class KbAppData
        {
            public SectionInfo BiaoDuanInfo { get; set; } = new SectionInfo();
            public SectionInfo TenderDataSection { get; set; } = new SectionInfo();
        }

        /// <summary>The tax rates a module's "sl" column takes.</summary>
        public class TaxRates
        {
            public Dictionary<int, string> Rates { get; } = new Dictionary<int, string>();

            public string sftpsl(int mid)
            {
                string rate;
                return Rates.TryGetValue(mid, out rate) ? rate : "";
            }
        }

        public AgentInfo globalPath { get; set; } = new AgentInfo();
        public WriterContext currentContext { get; set; } = new WriterContext();
        public KbAppData KbAppDatas { get; set; } = new KbAppData();
        public TaxRates sc { get; set; } = new TaxRates();
        public DataRow DataRow { get; set; }
        /// <summary>Whether the coded columns are written encrypted.</summary>
        public bool IsXmljm { get; set; }

        private XmlDocument _xmlDoc = new XmlDocument();
        private string _agentCode;
        private string _ProxyXml = "";
        private int mdl;
        private int lines;
        private int totalLines;

        private void ShowError(string message = "文件大小不符合要求，请向示例公司的维护工程师申请有关参数！")
        {
            MessageBox.Show(message, "错误");
        }

        /// <summary>Tells where the checked data file was written.</summary>
        private void SplashScreenInfo(string file)
        {
            MessageBox.Show("已生成：" + file, "提示");
        }
    }
}
