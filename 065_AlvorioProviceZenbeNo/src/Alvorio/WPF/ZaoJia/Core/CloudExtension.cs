// Own code written for the build: the cloud extension that 065's SetRates (fee-rate setting window) asks for
// its unit-project download ("单位工程下载") and its current record keys, and the project save it calls.
// Written from that caller: an extension is a named set of actions the program registers; none is made up here.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>An action of the cloud extension: it takes the unit projects and the schemas to handle, per group.</summary>
    public delegate bool IExecute(ObservableCollection<ZaoJia_Property> units, Dictionary<string, List<ZaoJia_Schema>> schemas, bool force, bool showProgress, bool refresh);

    public static class ExtensionHelper
    {
        /// <summary>The extension in use.</summary>
        public static CloudExtension CurExtension { get; set; } = new CloudExtension();
    }

    public class CloudExtension
    {
        /// <summary>The actions registered by name.</summary>
        public Dictionary<string, IExecute> Datas { get; } = new Dictionary<string, IExecute>();

        /// <summary>The record keys (SGSID, PROJCODE, DATAGUID) of the project being worked on.</summary>
        public ZaoJia_Property CurrentByScheMa { get; set; } = new ZaoJia_Property();

        /// <summary>The keys (and operating user) new records of the current project are stored under.</summary>
        public ZaoJia_Property CurrentByScheMaSXKey { get; set; } = new ZaoJia_Property();

        /// <summary>The action registered under name; null when none is.</summary>
        public IExecute GetData(string name)
        {
            IExecute e;
            return Datas.TryGetValue(name, out e) ? e : null;
        }
    }

    public class ProjectExtension
    {
        /// <summary>How the next saves write the project.</summary>
        public static SaveOptionalEnum CurSaveOptional = SaveOptionalEnum.Default;

        /// <summary>Writes the project to its file (m_path, or m_name when no path is set).</summary>
        public bool SavePrint(XmProject_Data xm)
        {
            string path = string.IsNullOrEmpty(xm.m_path) ? xm.m_name : xm.m_path;
            if (string.IsNullOrEmpty(path)) return false;
            return FileOperate.getInstance().SaveFile(xm, path, CurSaveOptional, 89, false, false);
        }
    }
}
