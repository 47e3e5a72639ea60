/*
 * Serves as a C1FlexGrid cell factory that keeps a reference to a collection of comparison rows
 * passed in by its creator and overrides how the grid fills cell content.
 */
using Alvorio.WPF.ZaoJia.Common;
using C1.WPF.FlexGrid;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Interface;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    public class JsCellFactory : CellFactory
    {
        /// <summary>
        /// Points at the caller's own collection rather than a copy, so the caller's later changes
        /// show through here.
        /// </summary>
        ObservableCollection<CompareThreeParty> Lstjszc = null;
        public JsCellFactory(ObservableCollection<CompareThreeParty> LstCompareZhys)
        {
            Lstjszc = LstCompareZhys;
        }
        /// <summary>
        /// The body is empty and the base method is not called, so the factory puts nothing into
        /// the border.
        /// </summary>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
        }

    }
}
