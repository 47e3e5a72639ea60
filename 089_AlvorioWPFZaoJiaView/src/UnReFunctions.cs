// Own code written for the build: the program's undo/redo dispatcher (the Functions an undo record replays through),
// the base the province's UnReFunctions_Hun extends: the model's own UnReDataEx.Functions (undo and redo replay the
// record itself), under the name the views use.
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class UnReFunctions : UnReDataEx.Functions
    {
    }
}
