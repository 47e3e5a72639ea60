/*
 * Extends YssCellFactory so that, after the base class builds a cell, the cell border is collapsed
 * in the ID, PARENTID, GCGUID, BDID, XMLX and DWID columns. In the XMLX column, a row whose XMLX
 * equals 7 also sets centred alignment.
 */
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.View;
using C1.WPF.FlexGrid;
using System.Windows.Markup;
using C1.WPF;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Common;
using Newtonsoft.Json;
using System.Web;
using Newtonsoft.Json.Linq;


namespace Alvorio.WPF.ZaoJia.Jssh
{
   public class YssCellFactory_Js : YssCellFactory
    {
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {

            // The base content is built first so that the hiding below acts on the finished
            // border.
            base.CreateCellContent(grid, bdr, rng);
          if (grid.Columns[rng.Column].Name == "ID" || grid.Columns[rng.Column].Name =="PARENTID" || grid.Columns[rng.Column].Name == "GCGUID" || grid.Columns[rng.Column].Name == "BDID" || grid.Columns[rng.Column].Name == "XMLX" || grid.Columns[rng.Column].Name =="DWID")
                {
                    bdr.Visibility = Visibility.Collapsed;
          }
           if (grid.Columns[rng.Column].Name == "XMLX")
           {
               // The row's data item must be an XE_ZaoJia_YSS_Tree, or the cast throws.
               if ((int)((XE_ZaoJia_YSS_Tree)grid.Rows[rng.Row].DataItem).XMLX == 7)
               {
                   // Alignment is set on this factory object, not on the cell border.
                   this.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
               }
           }
           
        }
    }
}
