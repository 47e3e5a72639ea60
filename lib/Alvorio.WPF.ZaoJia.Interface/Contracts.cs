using System;

namespace Alvorio.WPF.ZaoJia.Interface
{
    // The view/view-model contracts. 090's namespace Interface holds the older variant of each; these derive
    // from it and add nothing, so an object made against either is both, and the compose factory (069),
    // written against 090, handles the views and view models written against these.

    /// <summary>
    /// Everything keyed by a tag guid; its owner disposes it.
    /// </summary>
    public interface IMvvmData : global::Interface.IMvvmData
    {
    }

    /// <summary>
    /// A view builds its own view model (CreateVm).
    /// </summary>
    public interface IView : IMvvmData, global::Interface.IView
    {
    }

    /// <summary>
    /// A view model loads its data for a guid (LoadData).
    /// </summary>
    public interface IViewModel : IMvvmData, global::Interface.IViewModel
    {
    }

    /// <summary>
    /// Receives a message (a string key with a payload); returns whether it was handled.
    /// </summary>
    public interface IMessage : global::Interface.IMessage
    {
    }

    /// <summary>
    /// Hands a named parameter to whoever asks, typed as the caller requests (GetParameter).
    /// </summary>
    public interface TransParameter : global::Interface.TransParameter
    {
    }
}
