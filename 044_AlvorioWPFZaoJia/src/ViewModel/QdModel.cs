/*
 * Pairs a display name with a bill item and a supplementary flag; ToString returns the name, so
 * anything that renders the object as text shows that name.
 */
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.ConnectCQS;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ExtensionCore.Bll;
using Alvorio.WPF.ZaoJia.ViewModel.Extention;
using Alvorio.WPF.ZaoJia.Print;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class QdModel
    {
        public string Name;
        public BillItem BillItem;
        public bool IsSupplementary;
        /// <summary>
        /// Returns Name unchanged, which is null if the field was never set.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
