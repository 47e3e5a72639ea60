using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Alvorio.WPF.ZaoJia.Common.Helpers
{
    /// <summary>
    /// Per-process settings holder (one instance); AppSetting keeps the saved FlexGrid column layouts.
    /// </summary>
    public class ProcessExtend
    {
        private static readonly ProcessExtend instance = new ProcessExtend();

        public static ProcessExtend GetInstance()
        {
            return instance;
        }

        public ProcessAppSetting AppSetting { get; } = new ProcessAppSetting();
    }

    /// <summary>
    /// The FlexGrid column layouts, grid name to layout text, kept in FlexGrid.xml in the folder FlexGridHelper.CreatFile makes.
    /// </summary>
    public class ProcessAppSetting
    {
        private string FilePath
        {
            get
            {
                FlexGridHelper helper = new FlexGridHelper();
                helper.CreatFile();
                return helper.FilePath;
            }
        }

        public Dictionary<string, string> GetFlexGridColum()
        {
            string path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return XElement.Load(path).Elements("Grid")
                .ToDictionary(e => (string)e.Attribute("Name"), e => e.Value);
        }

        public void SetFlexGridColum(Dictionary<string, string> dic)
        {
            new XElement("FlexGrid", dic.Select(kv => new XElement("Grid", new XAttribute("Name", kv.Key), kv.Value))).Save(FilePath);
        }
    }
}
