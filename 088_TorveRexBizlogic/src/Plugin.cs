// Written for TorveRex.Bizlogic: the plug-in contract. The splash's DLL scan (001 frmScreen)
// puts each BaseForm/IRunner type marked [TBUI(DisplayType, ReplaceBZB)] into TBContext.FormTypelst.
using System;
using TorveRex.Bizlogic.global;

namespace TorveRex.Bizlogic
{
    /// <summary>A menu module that runs itself instead of being shown as a form.</summary>
    public interface IRunner
    {
        TBContext TBContext { get; set; }

        void RunModule(params object[] parameters);
    }

    /// <summary>Registers a plug-in type under a DisplayType / module code.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class TBUIAttribute : Attribute
    {
        public TBUIAttribute(string DisplayType, bool ReplaceBZB = false)
        {
            this.DisplayType = DisplayType;
            this.ReplaceBZB = ReplaceBZB;
        }

        /// <summary>Registers under a kind of screen (its name is the key: "Edit").</summary>
        public TBUIAttribute(UIType uiType, bool ReplaceBZB = false)
            : this(uiType.ToString(), ReplaceBZB)
        {
        }

        /// <summary>Kinds of screen registered by kind rather than by node type.</summary>
        public enum UIType
        {
            /// <summary>An editing screen (027's bill line items).</summary>
            Edit
        }

        /// <summary>Key in TBContext.FormTypelst.</summary>
        public string DisplayType { get; set; }

        /// <summary>Replaces a type already registered under the key (area plug-ins over the base UI).</summary>
        public bool ReplaceBZB { get; set; }
    }
}
