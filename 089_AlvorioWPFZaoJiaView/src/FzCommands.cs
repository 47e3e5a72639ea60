// Own code written for the build: the command hookers of the helper panels (PbFzView, JjcxFzView) and
// Util.FindBrotherCmd, which no part holds; written from those callers.
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>Hooks a panel grid to its view model: the grid's commands and bindings resolve against it.</summary>
    public class FzGridCommand
    {
        protected readonly C1FlexGrid Grid;
        protected readonly object Vm;

        public FzGridCommand(C1FlexGrid grid, object vm)
        {
            Grid = grid;
            Vm = vm;
        }

        public void AddCommand()
        {
            Grid.DataContext = Vm;
        }
    }

    /// <summary>The locating tree grid's commands (PbFzView).</summary>
    public class FindXxCommand : FzGridCommand
    {
        public FindXxCommand(C1FlexGrid grid, object vm) : base(grid, vm) { }
    }

    /// <summary>The mix-proportion grid's commands (PbFzView).</summary>
    public class PbCommand : FzGridCommand
    {
        public PbCommand(C1FlexGrid grid, object vm) : base(grid, vm) { }
    }

    /// <summary>The pricing-procedure grid's commands (JjcxFzView).</summary>
    public class JjCommand : FzGridCommand
    {
        public JjCommand(C1FlexGrid grid, object vm) : base(grid, vm) { }
    }

    public static class Util
    {
        /// <summary>The tag of the command page `cmd` beside the page tagged tagGuid: the pages of one project
        /// page share its tag, so the brother is told apart by its command's name.</summary>
        public static string FindBrotherCmd(string cmd, string tagGuid)
        {
            return tagGuid + "_" + cmd;
        }
    }
}
