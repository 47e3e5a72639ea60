// Own code written for the build: what the workset rename dialog (RenameWindow) reaches through the main window:
// its message box, the formula editor's codes and the workset tree; and the node factory it uses. No part holds
// them; written from that caller. The remote workset store is the quantity program's (CQS), which is not in the
// repo: a remote save is refused, and the dialog's own failure message shows.
using System;
using System.Collections.Generic;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View
{
    public static partial class MainBase
    {
        public partial class MainWindowAccess
        {
            public FormulaEditorAccess FormulaEditor { get; } = new FormulaEditorAccess();
            public ModelTreeManagerAccess ModelTreeManager { get; } = new ModelTreeManagerAccess();

            public MessageBoxResult ShowMessageBox(string text, MessageBoxButton button, MessageBoxImage image, MessageBoxResult defaultResult)
            {
                Window owner = GetWindow();
                return owner != null
                    ? MessageBox.Show(owner, text, owner.Title, button, image, defaultResult)
                    : MessageBox.Show(text, "", button, image, defaultResult);
            }
        }

        /// <summary>The formula editor: the code each node is written under in formulas.</summary>
        public class FormulaEditorAccess
        {
            public Dictionary<IFormulaSysNode, string> dicCode { get; } = new Dictionary<IFormulaSysNode, string>();

            /// <summary>The formula code of a node guid: the guid's hex digits (chosen: nothing gives another form).</summary>
            public string GetGuidCode(string guid)
            {
                return (guid ?? "").Replace("-", "").ToUpperInvariant();
            }
        }

        public class ModelTreeManagerAccess
        {
            public WorksetStore Data_ModelWorksetTree { get; } = new WorksetStore();
            public WorksetTreeControl WorksetTreeControlManager { get; } = new WorksetTreeControl();
        }

        public class WorksetStore
        {
            /// <summary>Saves the workset in the remote store (CQS, not in the repo): refused.</summary>
            public bool RemoteSaveWorkset(ZaoJia_GC_Workset workset)
            {
                return false;
            }
        }

        public class WorksetTreeControl
        {
            public ZaoJia_GC_Workset SelectedWorkset { get; set; }
        }
    }

    /// <summary>A node that formulas can name.</summary>
    public interface IFormulaSysNode
    {
    }

    /// <summary>The node types by their names.</summary>
    public static class ModuleFactory
    {
        public static Type GetCloneableType(string typeName)
        {
            return Type.GetType(typeName, false);
        }
    }

    public static class FactoryGCNode<T>
    {
        public static T CreateModel(Type type)
        {
            return (T)Activator.CreateInstance(type);
        }
    }

    public static class ZaoJia_GC_RelationHelper
    {
        public static string GetNodeGUID(ZaoJia_GC_Children child)
        {
            return child.children_guid;
        }
    }

    /// <summary>The workset dialog's messages (texts chosen: nothing in the repo gives them).</summary>
    public static class MessageStrings
    {
        public const string WORKSET_MODIFY = "确定修改工作集名称吗？";
        public const string WORKSET_MODIFY_FAILURE = "工作集名称修改失败。";
    }
}
