// Own code written for the build: the grids that 089's views place in their XAML under the view's own
// namespaces and no part holds. FindXxFlexGrid is the core's locating grid (077) under the view namespace;
// the others are plain project grids with the core's start-up settings.
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Core.Controls;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>The core's locating grid, as the views name it.</summary>
    public partial class FindXxFlexGrid : Alvorio.WPF.ZaoJia.Core.Controls.FindXxFlexGrid
    {
    }

    /// <summary>A grid with no rows of its own kind: the result list of the batch price adjustment.</summary>
    public class BlankFlexGrid : C1FlexGrid
    {
        public BlankFlexGrid()
        {
            this.InitialSetting();
            HeadersVisibility = HeadersVisibility.Column;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    /// <summary>The batch-archive grid (PiLiangCunDang).</summary>
    public class PlcdFlexGrid : C1FlexGrid
    {
        public PlcdFlexGrid()
        {
            this.InitialSetting();
            HeadersVisibility = HeadersVisibility.Column;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.View.Rcjhz.PlZj
{
    /// <summary>The resource grid of the batch price adjustment (AdjustPrice_PlZj).</summary>
    public class PlZjFlexGrid : C1FlexGrid
    {
        public PlZjFlexGrid()
        {
            this.InitialSetting();
            HeadersVisibility = HeadersVisibility.Column;
        }

        /// <summary>The column at index.</summary>
        public Column Column(int index)
        {
            return Columns[index];
        }
    }
}
