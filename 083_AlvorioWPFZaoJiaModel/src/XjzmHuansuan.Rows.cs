// Own code written for the build: the members 044's XjzmHuansuanViewModel (the quota line-item conversion page) reads
// on the model, which no part holds: the item's table key and guid with the guid of its section (ftzm), the project's
// content and custom settings, the unit project's SQLite file, and the result code an undo command carries.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ActionRecord
    {
        /// <summary>The row's key in its table.</summary>
        public int pkID { get; set; }
        public string Guid { get; set; }
        /// <summary>The Guid of the section (ftzm) the item belongs to.</summary>
        public string FtzmGuid { get; set; }
    }

    public partial class XmProject_Data
    {
        /// <summary>The unit project the project shows (its active one).</summary>
        public ZaoJia_Property Project_Content
        {
            get { return gActiveDwgc; }
        }

        private XmProject_Custom projectCustom;
        /// <summary>The project's own settings (its specialty).</summary>
        public XmProject_Custom Project_Custom
        {
            get { return projectCustom ?? (projectCustom = new XmProject_Custom()); }
            set { projectCustom = value; }
        }
    }

    /// <summary>A project's own settings.</summary>
    [Serializable]
    public class XmProject_Custom
    {
        /// <summary>The specialty whose quota items the project uses.</summary>
        public int specialty_id { get; set; }
    }

    public partial class ZaoJia_Property
    {
        private string projectDbPath;
        /// <summary>The SQLite file holding the project's tables: ProjectInfo.db in the open project's folder unless set.</summary>
        public string project_db_path
        {
            get
            {
                if (projectDbPath != null)
                    return projectDbPath;
                var item = Alvorio.WPF.ZaoJia.Common.Helpers.ProjectManager.Instance.projectItem;
                return item == null ? null : item.ProjectDbFile;
            }
            set { projectDbPath = value; }
        }
    }

    public partial class DezcGcxx
    {
        /// <summary>Releases what the numbering record holds (it holds no rows of its own).</summary>
        public void Clear()
        {
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Model.UndoRedos
{
    public partial class UndoRedoData
    {
        /// <summary>The result code of the change: the changed row's id, then '|' and what was recalculated.</summary>
        public string HsCode { get; set; }
    }
}
