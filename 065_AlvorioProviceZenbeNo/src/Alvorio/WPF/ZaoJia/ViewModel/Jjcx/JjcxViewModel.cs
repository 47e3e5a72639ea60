// Own code written for the build: the base of the province's pricing-procedure view model (JjcxViewModel_Hun), which no
// part holds: the steps the province overrides (plainest bodies), the procedure chosen and shown, the active line, the
// messages, the fee grid's property sheet, and the editor's undo of cell changes. Its undo record HuanSuan is a class here
// (old value, new value, the cell's key and its table), where 083's UndoRedos.HuanSuan is the enum of conversion kinds;
// as a nested class it shadows that enum in this view model and those built on it only.
using System;
using System.Collections.Generic;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.ViewModel.Jjcx
{
    public class JjcxViewModel : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        /// <summary>A pricing procedure by its Guid and number.</summary>
        public class JjcxItem
        {
            public string Guid { get; set; }
            public int Id { get; set; }
        }

        /// <summary>A line of the procedure by its Guid.</summary>
        public class ConstructItem
        {
            public string Guid { get; set; }
        }

        /// <summary>One cell change that can be undone: values before and after, the cell's key and its table.</summary>
        public class HuanSuan
        {
            public HuanSuan(object oldValue, object newValue, object cellPrimary, object dt)
            {
                OldValue = oldValue;
                NewValue = newValue;
                CellPrimary = cellPrimary;
                Dt = dt;
            }

            public object OldValue { get; private set; }
            public object NewValue { get; private set; }
            public object CellPrimary { get; private set; }
            public object Dt { get; private set; }
        }

        public class HuanSuanUndo
        {
            public Stack<HuanSuan> Done { get; } = new Stack<HuanSuan>();

            public void DoHuanSuan(HuanSuan h)
            {
                Done.Push(h);
            }
        }

        public class SheetEditorState
        {
            public HuanSuanUndo UndHuanSuan { get; } = new HuanSuanUndo();
        }

        /// <summary>The fee grid's property sheet.</summary>
        public class FilePane
        {
            public object SelectedObject { get; set; }
        }

        public class MessageBoxes
        {
            public void Warning(Window owner, string message, string caption)
            {
                if (owner != null)
                    MessageBox.Show(owner, message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
                else
                    MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public class HelperPanes
        {
            public FilePane FgFile { get; } = new FilePane();
            public MessageBoxes MessageBox { get; } = new MessageBoxes();
        }

        public JjcxItem JjcxSelect { get; set; } = new JjcxItem();
        public JjcxItem JjcxShow { get; set; } = new JjcxItem();
        public ConstructItem ActiveConstruct { get; set; }
        public ConstructItem SelectedConstruct { get; set; }
        public SheetEditorState SheetEditor { get; } = new SheetEditorState();
        public HelperPanes Helper { get; } = new HelperPanes();

        /// <summary>The text last posted for the procedure.</summary>
        protected string postJson;

        /// <summary>When this view model started (ticks).</summary>
        protected long Ticks = DateTime.Now.Ticks;

        public virtual void LoadData(string guid) { JjcxSelect.Guid = guid; }
        public virtual void RefreshJjcx() { }
        public virtual void InitJjcxFl() { }
        public virtual void LoadJjcxFl() { }
        public virtual void InitFltz() { }
        public virtual void SetFile() { }
        public virtual void DeleteRow() { }
        public virtual void SaveJjcx() { }
        public virtual void FgJjcxEndedEdit(object Fg) { }

        protected void ShowMessage(object message)
        {
            MessageBox.Show(Convert.ToString(message), "提示");
        }

        protected void ShowError(object message)
        {
            MessageBox.Show(Convert.ToString(message), "错误", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        protected void ShowWarning(string caption, string message)
        {
            MessageBox.Show(message, string.IsNullOrEmpty(caption) ? "警告" : caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        protected MessageBoxResult ShowQuestion(string caption, string message)
        {
            return MessageBox.Show(message, string.IsNullOrEmpty(caption) ? "询问" : caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
    }
}
