// Own code written for the build: the shared state and constants 089's issue window (GcxfView) reads and writes; no
// part holds them. PublicData holds the open project's summary tree, its material code and the issue settings.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;

namespace Alvorio.WPF.ZaoJia.ViewModel.ConstValue
{
    public class PublicData
    {
        private static readonly PublicData instance = new PublicData();

        public static PublicData Instance()
        {
            return instance;
        }

        public PublicMainModel MainModel { get; } = new PublicMainModel();

        /// <summary>The open project; null when none is open.</summary>
        public PublicGongCheng GongCheng { get; set; }

        /// <summary>The issue settings last confirmed.</summary>
        public GongChengGchzModel GongChengGchzModel { get; set; }

        public GchzParam GchzParam { get; } = new GchzParam();
    }

    public class PublicMainModel
    {
        /// <summary>The summary tree of the comprehensive budget (综合预算) with fees.</summary>
        public ObservableCollection<DwhzItem> GchzbGfTree { get; } = new ObservableCollection<DwhzItem>();
    }

    public class PublicGongCheng
    {
        public string MaterialCode { get; set; }
    }

    public class GchzParam
    {
        /// <summary>Whether the summary is issued automatically (not by hand).</summary>
        public bool isAutoDown { get; set; }
    }

    public class CQSProperityConstant
    {
        /// <summary>Whether the project is passed on (移交): [0] no, [1] yes. The names are chosen.</summary>
        public static readonly IList<CQSProperity> ASPTransferSellYJ = new[]
        {
            new CQSProperity { DisplayName = "否" },
            new CQSProperity { DisplayName = "是" },
        };
    }

    public class CQSProperity
    {
        public string DisplayName { get; set; }
    }

    public static class ReportElementKeyConst
    {
        /// <summary>The report element of the project's pass-through (chosen key).</summary>
        public const string ProjectTransparent = "ProjectTransparent";
    }
}
