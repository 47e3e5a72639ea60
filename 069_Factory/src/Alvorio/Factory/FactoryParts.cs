// Classes of the compose factory, written from its callers in aComposeFactory/ComposeFactory_Standard.
using System;
using Interface;

namespace Alvorio.Factory
{
    /// <summary>
    /// What the factory sets on a view or view model it creates (jsshTag, IsUseViewFlag, SwitchControlEnum,
    /// SetDataComplement, IsNotUseDataComplementAsView). 090's IMvvmData holds only tagGuid, and no view or
    /// view model implements these, so the factory asks for them through this interface.
    /// </summary>
    public interface IComposeMvvmData : IMvvmData
    {
        string jsshTag { get; set; }
        bool IsUseViewFlag { get; set; }
        bool IsNotUseDataComplementAsView { get; }
        void SwitchControlEnum(FactoryEnum fe);
        void SetDataComplement(Interface.ComposeFactory.DataComplement dc);
    }

    /// <summary>
    /// A view that tells the factory when it closes (SetFullCloseCallback).
    /// </summary>
    public interface IComposeView : IView
    {
        void SetFullCloseCallback(Action<IMvvmData> callback);
    }

    /// <summary>
    /// The calls the factory makes on any IMvvmData/IView: objects that implement the members above get them,
    /// the others are left as they are.
    /// </summary>
    public static class ComposeMvvmDataExtension
    {
        public static void SetDataComplement(this IMvvmData o, Interface.ComposeFactory.DataComplement dc)
        {
            IComposeMvvmData d = o as IComposeMvvmData;
            if (d != null)
                d.SetDataComplement(dc);
        }

        public static void SetFullCloseCallback(this IView o, Action<IMvvmData> callback)
        {
            IComposeView v = o as IComposeView;
            if (v != null)
                v.SetFullCloseCallback(callback);
        }
    }
}

namespace View
{
    /// <summary>
    /// The view the factory's komorebi coupling checks against (typeof only).
    /// </summary>
    public class View_Komorebi_Pro
    {
    }
}

namespace ViewModel
{
    /// <summary>
    /// The main window's view model under the name the factory uses: 044's MainWinViewModel, which the start
    /// (085) reads back from the window's DataContext.
    /// </summary>
    public class MainWindowViewModel : Alvorio.WPF.ZaoJia.ViewModel.MainWinViewModel
    {
    }
}

namespace Model
{
    /// <summary>
    /// The shared print object a document keeps under FactoryEnum.Pdf_01_GC (AddGcToFactory).
    /// </summary>
    public class ManageShare : IMvvmData
    {
        public string tagGuid { get; set; }

        public void Dispose()
        {
        }
    }
}

// Named by the factory's using lines; no type of theirs is used.
namespace Jssh { }
namespace Print { }
