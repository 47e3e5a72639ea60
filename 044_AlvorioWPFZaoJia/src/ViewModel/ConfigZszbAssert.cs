/*
 * Pairs a ZaoJia_Xt_ZsConfig record with an update flag that starts true, as a ModelBase-derived
 * object.
 */
using Alvorio.WPF.ZaoJia.Model.Model.DeModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.CQS;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.ConnectCQS.LinqToSql;
using Alvorio.WPF.ZaoJia.Assert;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
   public class ConfigZsZbAssert: ModelBase
    {
        public ZaoJia_Xt_ZsConfig ZszbConfig { get; set; }

        /// <summary>
        /// needUpate reads and writes this field directly; its setter does nothing else.
        /// </summary>
        private bool isNeedUpdate = true;
        public bool needUpate { get { return isNeedUpdate; } set { isNeedUpdate = value; } }
    }
}
