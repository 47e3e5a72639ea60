// Own code written for the build: the event types of the budget-sheet view models; no part holds them and
// nothing raises them with arguments other than the sender's.
using System;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public delegate void AutoSizeCopyRowsHandler(object sender, EventArgs e);
    public delegate void zhysHandler(object sender, EventArgs e);
    public delegate void YssDingWeiHandler(object sender, EventArgs e);
}
