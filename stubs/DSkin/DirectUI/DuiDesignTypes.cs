// Stands in for DSkin DirectUI element types (DSkin skin library, not served) that only 005's
// collection editor names, as entries of its new-element list; no member of theirs is called, so
// each is its base element.
namespace DSkin.DirectUI
{
    public class DuiRadioButton : DuiCheckBox { }
    public class DuiProgressBar : DuiLabel { }
    public class DuiPie : DuiBaseControl { }
    public class DuiTrackBar : DuiBaseControl { }
    public class DuiGraphics : DuiBaseControl { }
    public class DuiHtmlLabel : DuiLabel { }
    public class DuiBrowser : DuiBaseControl { }
    public class DuiMiniBlink : DuiBaseControl { }
    public class DuiGridList : DuiBaseControl { }
    public class Dui2DChart : DuiBaseControl { }
    public class DuiTreeView : DuiBaseControl { }
    public class DuiDateTimePicker : DuiBaseControl { }
}
