/*
 * Holds a template name, a template path and a ZaoJia_Property for one item, as a
 * ModelBase-derived class.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.CQS;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ConnectCQS.LinqToSql;
using Alvorio.WPF.ZaoJia.Assert;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
   public partial class HzMobanGcItem:ModelBase
    {
       /// <summary>
       /// MoBanPath is a public field rather than a property, so WPF data binding cannot target it.
       /// </summary>
       public string MoBanPath;
       private string moban;
       public ZaoJia_Property GcProperty { get; set; }
       public string Moban { get { return moban; } set { moban = value; } }
    }
}
