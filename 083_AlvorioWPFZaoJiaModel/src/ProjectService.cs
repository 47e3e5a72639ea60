// Own code written for the build: what the print's project-selection dialog (060 SelectDwgcViewModel) reads of a
// project, and the project service it asks for the project's unit projects. That service is a server the repo
// does not hold: its stand-in answers with no rows, so the dialog lists the project's own buildings.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        /// <summary>The project's business code (业务编码).</summary>
        public string BusinessCode { get; set; }
        public string Id { get; set; }
        /// <summary>The project's buildings (建筑物), each with its unit projects.</summary>
        public List<Jzw> JzwList { get; set; } = new List<Jzw>();
    }

    /// <summary>A building (建筑物) of a project.</summary>
    [System.Serializable]
    public class Jzw
    {
        public string JzwMc { get; set; }
        public string Id { get; set; }
        public List<JzwDwgc> Dwgc { get; set; } = new List<JzwDwgc>();
    }

    /// <summary>A unit project (单位工程) of a building.</summary>
    [System.Serializable]
    public class JzwDwgc
    {
        public string GcName { get; set; }
        public string Id { get; set; }
    }

    /// <summary>The clients of the project's services.</summary>
    public static class Session
    {
        public static XmZaoJiaServiceClient XmZaoJia_Service_Client { get; } = new XmZaoJiaServiceClient();
    }

    /// <summary>Stand-in for the project service's client (no server here): it knows no unit projects.</summary>
    public class XmZaoJiaServiceClient
    {
        public List<ServiceRow> GetGcDataTable(string projectId)
        {
            return new List<ServiceRow>();
        }
    }

    /// <summary>A row of a service answer, read by column name.</summary>
    public class ServiceRow : Dictionary<string, object>
    {
        public string GetString(string column)
        {
            object v;
            return TryGetValue(column, out v) && v != null ? v.ToString() : null;
        }

        public decimal GetDecimal(string column)
        {
            object v;
            return TryGetValue(column, out v) && v != null ? System.Convert.ToDecimal(v) : 0m;
        }
    }
}
