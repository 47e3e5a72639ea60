/*
 * Holds values for a printout: an RcjSummary object and two decimal rates, Gffl and Sjfl, each
 * tagged with a PrintSource attribute. It does no computation and only stores what callers assign.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common.Dapper;
using ActiproSoftware.Windows.Data;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ExtensionCore.CJZBGL;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public class FeeRateModel
    {

        private ZaoJia_GC_RcjHz rcjSummary = null;
        public ZaoJia_GC_RcjHz RcjSummary
        {
            get { return rcjSummary; }
            set { rcjSummary = value; }
        }
        /// <summary>
        /// Both rates read as 0 until a caller assigns them.
        /// </summary>
        private decimal gffl = 0;
        [PrintSource("规费费率", "Gffl", 2, 0)]
        //规费费率
        public decimal Gffl
        {
            get { return gffl; }
            set { gffl = value; }
        }
        private decimal sjfl = 0;
        [PrintSource("税金费率", "Sjfl", 2, 0)]
        //税金费率
        public decimal Sjfl
        {
            get { return sjfl; }
            set { sjfl = value; }
        }

    }
}
