namespace Alvorio.WPF.ZaoJia.Core
{
    // Contracts the views implement. Every file that names them has `using Alvorio.WPF.ZaoJia.Core`, and two
    // name them qualified (Alvorio.WPF.ZaoJia.Core.IViewReadOnly in 086's GchzAccountView, Core.IViewReadOnly in
    // 089's JjcxView), so they keep that namespace; they need nothing else, so they stand here with the other contracts.

    /// <summary>
    /// A view that can be switched to read-only and back (086 GchzAccountView, 089 GchzView, JjcxView, the Fz views).
    /// </summary>
    public interface IViewReadOnly
    {
        void SetReadOnly();
        void CancelReadOnly();
    }

    /// <summary>
    /// Marks the program's main window (089's GalnoRia.MainWindow); callers look it up by this type
    /// (065: ServiceLocator.Current.GetInstance&lt;IMainWindow&gt;()) and cast it on. No member is called through it.
    /// </summary>
    public interface IMainWindow
    {
    }

    /// <summary>
    /// Marks the value converters of a unit project's views (086 KzjDjConverter, 089 BhValueConverter).
    /// No member is called through it.
    /// </summary>
    public interface IDwgcConverter
    {
    }

    /// <summary>
    /// A further ribbon entry the main window keeps (089 GalnoRia.MainWindow.OtherRIs). No member is called through it.
    /// </summary>
    public interface IRibbonItem
    {
    }
}
