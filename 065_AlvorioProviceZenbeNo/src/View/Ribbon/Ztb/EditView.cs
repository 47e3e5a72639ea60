// Own code written for the build: the views the province's tender update reaches through the open tab
// (UpdateZbViewModel_Hun: view_Root.Instance.lstView[Sel_Tab_Index] as EditView, its tender choice zbSel and its
// template window mub); no part holds them. view_Root is the program's tab list as the shell fills it.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.Provice.ZenbeNo.View.Ribbon.Ztb
{
    public class EditView : UserControl
    {
        /// <summary>The tenders to choose from.</summary>
        public ListBox zbSel = new ListBox { DisplayMemberPath = "Name" };

        /// <summary>The template window the view was opened in.</summary>
        public Window mub;

        public EditView()
        {
            Content = zbSel;
        }
    }

    public class view_Root
    {
        public static view_Root Instance { get; } = new view_Root();

        /// <summary>The views of the open tabs, in tab order.</summary>
        public List<object> lstView { get; } = new List<object>();

        /// <summary>The index of the selected tab.</summary>
        public int Sel_Tab_Index { get; set; }
    }
}
