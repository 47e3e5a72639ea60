// Own code written for the build: what 044's XmxxFunctions reads of a project: the database that holds its property
// table (by default the open project's ProjectInfo.db), the project row's id (its PROJECTUID), the unit id it hands back and the
// project's kind.
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        private string _tdPropertyName;

        /// <summary>The database file of the project's property table (ZaoJia_Property).</summary>
        public string TD_PropertyName
        {
            get
            {
                if (_tdPropertyName != null)
                    return _tdPropertyName;
                var item = ProjectManager.Instance.projectItem;
                return item == null ? null : item.ProjectDbFile;
            }
            set { _tdPropertyName = value; }
        }

        /// <summary>The id of the project's row (XMGC) in the property table (PROJECTUID).</summary>
        public string Xm_Guid { get { return PROJECTUID; } set { PROJECTUID = value; } }

        /// <summary>The id of the unit row last made by XmxxFunctions.GetNewDwgcXm.</summary>
        public System.Guid Dwgc_Guid { get; set; }

        /// <summary>The project's kind, handed on as the name of an export.</summary>
        public string Flag { get; set; }
    }
}
