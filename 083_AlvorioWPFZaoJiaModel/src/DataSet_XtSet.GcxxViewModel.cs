// Own code written for the build: the system-settings data set 044's GcxxViewModel fills its pick lists from
// (DataSet_XtSet.Current.XtSet_Gcxx rows by Gcjsdwbm, each giving its Gcjsdw); the rows are the settings' project
// information items (GlobalZaoJia.gSet.ProjectItems): a row's Code is the list it belongs to, its Value the entry.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class DataSet_XtSet
    {
        public static DataSet_XtSet Current { get; } = new DataSet_XtSet();

        /// <summary>The project information items of the loaded settings; null while none are loaded.</summary>
        public List<XtSet_Gcxx> XtSet_Gcxx
        {
            get { return GlobalZaoJia.gSet == null ? null : GlobalZaoJia.gSet.ProjectItems; }
        }
    }

    public partial class XtSet_Gcxx
    {
        public string Gcjsdwbm { get { return Code; } set { Code = value; } }

        public string Gcjsdw { get { return Value; } set { Value = value; } }
    }
}
