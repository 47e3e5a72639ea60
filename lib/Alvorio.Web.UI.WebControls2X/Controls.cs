// Own code no part holds (the in-house WebForms control set), written from 011's calls: each control
// derives from the plain ASP.NET control it resembles and does that control's work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Alvorio.Web.UI.WebControls2X
{

    public class TextBox : System.Web.UI.WebControls.TextBox
    {
    }

    public class DataGrid : System.Web.UI.WebControls.DataGrid
    {
        /// <summary>The keys (DataKeys) of the rows whose check box is ticked.</summary>
        public List<string> GetCheckedRows()
        {
            List<string> keys = new List<string>();
            foreach (DataGridItem item in Items)
            {
                foreach (TableCell cell in item.Cells)
                {
                    CheckBox box = null;
                    foreach (System.Web.UI.Control control in cell.Controls)
                        if (control is CheckBox) { box = (CheckBox)control; break; }
                    if (box != null)
                    {
                        if (box.Checked && item.ItemIndex < DataKeys.Count) keys.Add(Convert.ToString(DataKeys[item.ItemIndex]));
                        break;
                    }
                }
            }
            return keys;
        }
    }

    /// <summary>A column of the in-house DataGrid (its columns are all of this kind).</summary>
    public class Column : BoundColumn
    {
    }

    public class PageIndexChangedEventArgs : EventArgs
    {
        public PageIndexChangedEventArgs(int newPageIndex)
        {
            NewPageIndex = newPageIndex;
        }

        public int NewPageIndex { get; private set; }
    }

    public class GridSortCommandEventArgs : EventArgs
    {
    }

    public enum CommandType
    {
        Button,
        ConfirmButton,
        Separator
    }

    /// <summary>One button of a ToolBar.</summary>
    public class ToolCommand
    {
        public ToolCommand()
        {
            Visible = true;
            IsShow = true;
            CausesValidation = true;
        }

        public CommandType CommandType { get; set; }
        public string CommandName { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public bool IsShow { get; set; }
        public bool CausesValidation { get; set; }
    }

    public class ToolCommandCollection : IEnumerable<ToolCommand>
    {
        private readonly List<ToolCommand> commands = new List<ToolCommand>();

        /// <summary>The command of that name, or null.</summary>
        public ToolCommand this[string commandName]
        {
            get { return commands.Find(c => c.CommandName == commandName); }
        }

        public void Add(ToolCommand command)
        {
            commands.Add(command);
        }

        public IEnumerator<ToolCommand> GetEnumerator()
        {
            return commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return commands.GetEnumerator();
        }
    }

    public class WebToolBarClickEventArgs : EventArgs
    {
        public WebToolBarClickEventArgs(ToolCommand toolCommand)
        {
            ToolCommand = toolCommand;
        }

        public ToolCommand ToolCommand { get; private set; }
    }

    public delegate void WebToolBarClickEventHandler(object sender, WebToolBarClickEventArgs e);

    /// <summary>A row of command buttons; a click posts back and raises CommandClick.</summary>
    public class ToolBar : WebControl, System.Web.UI.IPostBackEventHandler
    {
        private readonly ToolCommandCollection commands = new ToolCommandCollection();
        private readonly ClientSideEvents clientSideEvents = new ClientSideEvents();

        public ToolCommandCollection Commands { get { return commands; } }
        public ClientSideEvents ClientSideEvents { get { return clientSideEvents; } }
        /// <summary>The name of what the bar's commands act on (e.g. appended to "删除").</summary>
        public string RelationName { get; set; }

        public event WebToolBarClickEventHandler CommandClick;

        public void RaisePostBackEvent(string eventArgument)
        {
            ToolCommand command = commands[eventArgument];
            if (command != null && CommandClick != null)
                CommandClick(this, new WebToolBarClickEventArgs(command));
        }

        protected override void RenderContents(System.Web.UI.HtmlTextWriter writer)
        {
            foreach (ToolCommand command in commands)
            {
                if (!command.Visible || !command.IsShow || command.CommandType == CommandType.Separator) continue;
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Type, "button");
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Value, command.Text ?? "");
                writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Onclick,
                    (command.CommandType == CommandType.ConfirmButton ? "if(!confirm('" + command.Text + "?'))return;" : "") +
                    Page.ClientScript.GetPostBackEventReference(this, command.CommandName));
                writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
        }
    }

    /// <summary>A list filter a deployment plugs in by configuration: the extra SQL condition for lists.</summary>
    public interface IListFilter
    {
        string GetFilter();
    }
}
