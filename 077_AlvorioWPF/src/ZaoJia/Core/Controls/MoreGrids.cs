// Own code written for the build: three grids of the core that the views (089, 086) place in their XAML and no
// part holds. Each is a project grid with the core's start-up settings whose rows are the core's row classes:
// TreeFlexGridGroupRow shows tree rows (EvdebexGroupRowEx), QtxmFlexGrid the other-items sheet (QtxmBoundRow),
// WgcfzFlexGridTree the quantity tree (EvdebexGroupRowEx).
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core.Controls
{
    public class TreeFlexGridGroupRow : C1FlexGrid
    {
        public TreeFlexGridGroupRow()
        {
            this.InitialSetting();
            AllowDragging = AllowDragging.None;
            HeadersVisibility = HeadersVisibility.Column;
        }

        protected override Row CreateBoundRow(object dataItem)
        {
            return new EvdebexGroupRowEx { DataItem = dataItem };
        }
    }

    public class QtxmFlexGrid : C1FlexGrid
    {
        public QtxmFlexGrid()
        {
            this.InitialSetting();
            AllowDragging = AllowDragging.None;
            HeadersVisibility = HeadersVisibility.Column;
        }

        protected override Row CreateBoundRow(object dataItem)
        {
            return new QtxmBoundRow { DataItem = dataItem };
        }
    }

    public class WgcfzFlexGridTree : C1FlexGrid
    {
        public WgcfzFlexGridTree()
        {
            this.InitialSetting();
            AllowDragging = AllowDragging.None;
            HeadersVisibility = HeadersVisibility.Column;
        }

        protected override Row CreateBoundRow(object dataItem)
        {
            return new EvdebexGroupRowEx { DataItem = dataItem };
        }
    }
}
