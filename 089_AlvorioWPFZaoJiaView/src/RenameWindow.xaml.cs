/*
 * Lets the user rename a workset. The window shows the node's current name. On confirmation it
 * writes the new name into the node, looks up the children whose workset_guid matches the node's
 * GUID, and registers a formula editor code for each child. It then saves the workset remotely. A
 * successful save copies the name onto the tree's selected workset and closes the window; a failed
 * save shows a warning and leaves the window open. All shared state is reached through
 * MainBase.MainWindow.
 */
#pragma warning disable 1591

using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// RenameWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RenameWindow : Window, IView, TransParameter
    {
        string _Guid;
        public string tagGuid
        {
            get => _Guid; set => _Guid = value;
        }
        ZaoJia_GC_Workset _node;

        public RenameWindow(ZaoJia_GC_Workset node)
        {
            // Setting Owner to the main window keeps this dialog above it and minimizes the dialog
            // along with it.
            this.Owner = MainBase.MainWindow.GetWindow();
            InitializeComponent();
            _node = node;
            // CreateVm has to run after InitializeComponent, because WorksetNameBox exists only
            // once the XAML has loaded.
            CreateVm();

        }
        public void CreateVm()
        {
            this.WorksetNameBox.Text = _node.Name;
        }

        public T GetParameter<T>(string name)
        {
            return default(T);
        }
        public void Dispose()
        {

        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A name that is empty or only whitespace is ignored with no feedback. Otherwise the
            // untrimmed text is stored, so any leading or trailing spaces are kept.
            if (WorksetNameBox.Text.Trim() != "")
            {
                _node.Name = WorksetNameBox.Text;
                if (_node != null)
                {
                    // Yes is the default button. Any other answer leaves the window open and saves
                    // nothing remotely.
                    var result = MainBase.MainWindow.ShowMessageBox(MessageStrings.WORKSET_MODIFY, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
                    if (result == MessageBoxResult.Yes)
                    {
                        if (this._node is ZaoJia_GC_Workset)
                        {
                            ConnectCQS.CQS_GC_Children cQS_GC_Children = new ConnectCQS.CQS_GC_Children();
                            ZaoJia_GC_Request request = new ZaoJia_GC_Request();
                            // The request names one catalog, one method and one parameter. The
                            // filter string is workset_guid, then the EQUAL operator, then the
                            // GUID in single quotes, with any embedded quote doubled so it stays
                            // inside the literal (O'x becomes 'O''x').
                            request.epp_catalog_name = "CQS_GC_Children";
                            request.epp_method_name = "GetCacheListFilterForValue";
                            request.epp_parameters = new ZaoJia_GC_Request_Parameter[1];
                            request.epp_parameters[0] = new ZaoJia_GC_Request_Parameter() {
                                Name = "filterString",
                                Value = nameof(ZaoJia_GC_Children.workset_guid) + ConnectCQS.ConstSql.EQUAL + "'" + ("" + _node.GUID).Replace("'", "''") + "'"
                            };
                            ZaoJia_GC_Response response = new ZaoJia_GC_Response();
                            cQS_GC_Children.Execute(request, response);
                            if (response != null)
                            {
                                // Each child row is turned into a new node of the type its
                                // children_type maps to. The formula editor's code for that
                                // child's GUID is then stored in dicCode under that node.
                                List<ZaoJia_GC_Children> list = ConnectCQS.NetOperator.ExecuteTResult<ZaoJia_GC_Children>(response);
                                if (list != null)
                                {
                                    foreach (var item in list)
                                    {
                                        var type = ModuleFactory.GetCloneableType(item.children_type);
                                        IFormulaSysNode node = FactoryGCNode<IFormulaSysNode>.CreateModel(type);
                                        MainBase.MainWindow.FormulaEditor.dicCode[node] = MainBase.MainWindow.FormulaEditor.GetGuidCode(ZaoJia_GC_RelationHelper.GetNodeGUID(item));
                                    }
                                }
                            }
                        }
                        // This save runs whatever the child lookup returned. Only a true result
                        // updates the selected workset's displayed name and closes the window.
                        if (MainBase.MainWindow.ModelTreeManager.Data_ModelWorksetTree.RemoteSaveWorkset(_node))
                        {
                            if (MainBase.MainWindow.ModelTreeManager.WorksetTreeControlManager.SelectedWorkset != null)
                                MainBase.MainWindow.ModelTreeManager.WorksetTreeControlManager.SelectedWorkset.Name = _node.Name;
                            this.Close();
                        }
                        else
                        {
                            MainBase.MainWindow.ShowMessageBox(MessageStrings.WORKSET_MODIFY_FAILURE, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                        }
                    }
                }
            }
        }
    }
}
