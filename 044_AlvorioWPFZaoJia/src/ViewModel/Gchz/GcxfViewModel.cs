// Own code written for the build: the view model of 089's issue window (工程下发, CostGroup/GcxfView); no part holds it.
// Only the members the window uses: the issue settings it fills (Model), whether the comprehensive-budget unit is passed
// through (ConfigProvider.IsTransport), the staged report elements, and the two steps it runs on confirm.
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Gchz
{
    public class GcxfViewModel : ModelBase, IDisposable
    {
        public GongChengGchzModel Model { get; set; } = new GongChengGchzModel();

        public GcxfConfigProvider ConfigProvider { get; set; } = new GcxfConfigProvider();

        public GcxfReportElements Instance { get; set; } = new GcxfReportElements();

        /// <summary>The fee categories to issue (下发费用大类): the ones the confirm named in Model.FsArr.</summary>
        public List<string> Fydl { get; private set; } = new List<string>();

        /// <summary>Control-price data issued with the project: only when the window chose the issue by price.</summary>
        public bool KzjIssued { get; private set; }

        public void SetFydl()
        {
            Fydl = Model.FsArr == null ? new List<string>() : new List<string>(Model.FsArr);
        }

        public void SetKzjData()
        {
            KzjIssued = Model.XfDj;
        }

        public void Dispose()
        {
            Fydl = null;
        }
    }

    /// <summary>The issue settings of a project (下发设置): way, locks and their times.</summary>
    public class GongChengGchzModel
    {
        /// <summary>Manual issue (手工指定下发).</summary>
        public bool XfWay { get; set; }
        public bool XfHlZl { get; set; }
        public bool XfDj { get; set; }
        public bool SgLock { get; set; }
        public bool JxLock { get; set; }
        public bool JpLock { get; set; }
        public bool DlLock { get; set; }
        public string SgLockTime { get; set; }
        public string JxLockTime { get; set; }
        public string JpLockTime { get; set; }
        public int ReportTypeEnumInt { get; set; }
        public string[] FsArr { get; set; }
        public bool IsTransport { get; set; }
        public bool SaveZhys { get; set; }
    }

    public class GcxfConfigProvider
    {
        /// <summary>Whether the comprehensive-budget unit is passed through (透传综合预算单位).</summary>
        public bool IsTransport { get; set; }
    }

    public class GcxfReportElements
    {
        public Dictionary<string, string> StagedReportElementDictionary { get; } = new Dictionary<string, string>();
    }
}
