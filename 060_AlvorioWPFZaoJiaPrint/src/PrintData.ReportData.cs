/*
 * Declares a nested holder inside PrintData that carries report information, a data object and an
 * extra object through three settable properties, so callers create it and then fill each value
 * through its setter.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;
using Stimulsoft.Report;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common.Message;
using Alvorio.WPF.ZaoJia.Common.Data;
using Alvorio.WPF.ZaoJia.Common.ViewItem;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using System.Windows.Forms.Integration;
using Stimulsoft.Report.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Common.Permission;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.Printing;

namespace Alvorio.WPF.ZaoJia.Print
{
    public partial class PrintData : IPrintData
    {

        #region 类
        public partial class ReportData
        {
            /// <summary>
            /// Carries the report information; callers assign it after construction.
            /// </summary>
            public PrintData.ReportData.ReportInfo GcInfo
            {
                get;
                set;
            }

            /// <summary>
            /// Typed as object, so any value fits; readers must cast it back to the expected type,
            /// and it stays null until assigned.
            /// </summary>
            public object Data
            {
                get;
                set;
            }

            /// <summary>
            /// Also typed as object and null until set, kept beside Data for any additional value.
            /// </summary>
            public object Extra
            {
                get;
                set;
            }




            /// <summary>
            /// Leaves every property at its default, so the setters supply all values.
            /// </summary>
            public ReportData()
            {

            }



            public ReportData(ZaoJia_Property _Gc)
            {

            }



            public ReportData(ZaoJia_Property _Gc, object _Data)
            {

            }



            public ReportData(ZaoJia_Property _Gc, object _Data, object _Hj)
            {

            }
            protected PrintData.ReportData.ReportInfo _GcInfo;

            private object dataValue;

            private object extraValue;
        }
        #endregion
    }
}
