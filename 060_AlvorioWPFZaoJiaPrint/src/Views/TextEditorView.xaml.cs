/*
 * A modal dialog for building a text template: double-clicking a node in the variable tree inserts
 * that node's name in braces at the caret of the result text box. The tree is built on load from
 * the textData dictionary, with one child per key under a single root group. OK and Cancel close
 * the dialog with DialogResult true or false, and the caller reads the edited text afterwards.
 * DataItem is the bindable tree node. QdzhSelFlexGrid is a grid whose bound rows start out
 * selected.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;


using System.Collections.ObjectModel;
using System.Data;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Print.ViewModels;


namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// Interaction logic for TextEditorView.xaml
    /// </summary>
    public partial class TextEditorView : Window
    {
        #region Properties

        public String SourceName
        {
            get { return sourceName; }
            set { sourceName = value; }
        }

        public Dictionary<String, Alvorio.WPF.ZaoJia.Print.ViewModels.PrintField> DicData
        {
            set { printFields = value; }
            get { return printFields; }
        }

        #endregion

        #region Fields

        string sourceName;
        /// <summary>
        /// Each key becomes the placeholder name that gets inserted, and each value becomes the
        /// text shown in the tree. When this is null, the tree shows only its root node.
        /// </summary>
        Dictionary<String, String> textData;
        Dictionary<String, Alvorio.WPF.ZaoJia.Print.ViewModels.PrintField> printFields;

        public bool IsEditingSource;
        
        #endregion
        /// <summary>
        /// 构造
        /// </summary>
        public TextEditorView()
        {

            InitializeComponent();
        }


        /// <summary>
        /// 窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Rebuilt on every Loaded event, so the tree reflects textData as it is when the
            // window appears.
            this.treeData.ItemsSource = GetDataItems();
        }

        /// <summary>
        /// 数据集合
        /// </summary>
        /// <returns></returns>
        private IEnumerable<DataItem> GetDataItems()
        {
            List<DataItem> source = new List<DataItem>();

            // Root group node. Its children are added through Items, which DataItem creates on
            // first access.
            DataItem itemData = new DataItem() { Name = "表格变量", DisName = "表格变量" };

            source.Add(itemData);

            #region 表格数据
            if (textData!=null )
            {
                // Sorted by key so the variables are listed in alphabetical order rather than in
                // dictionary enumeration order.
                foreach (var item in textData.OrderBy (a =>a.Key ))
                {
                    DataItem item2 = new DataItem() { Name = item.Key, DataType = typeof(DataRow), DisName = "" };
                    itemData.Items.Add(item2);
                     
                        // Overwrites the empty DisName set above. Each node displays its
                        // dictionary value, while Name keeps the key used for insertion.
                        item2.DisName = item.Value;
                }
            }
            #endregion

            return source;
        }

        private void treeData_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is TreeView)
            {
                TreeView tree = sender as TreeView;
                // Captured before Text is reassigned below, so the insertion point comes from the
                // caret as the user left it.
                int pos = txtResult.SelectionStart;

                // Any selected node is accepted, including the root group, which inserts its own
                // name.
                var selected = tree.SelectedItem as DataItem;
                if (selected == null)
                    return;
                var itemName = selected.Name;

                int startIndex = 0;
                // When the text is empty, the caret position is ignored and the box holds just the
                // placeholder. For the name "X", the text becomes "{X}" and startIndex is 3.
                if (string.IsNullOrEmpty(txtResult.Text))
                {
                    txtResult.Text = "{" + itemName + "}";
                    startIndex = itemName.Length + 2;
                }
                else
                {
                    // Example: with text "ab", caret 1 and name "X", the result is "a{X}b", and
                    // startIndex is 1 + 1 + 2 = 4, just after the closing brace. The 2 counts the
                    // two braces.
                    txtResult.Text = txtResult.Text.Insert(pos, "{" + itemName + "}");

                    startIndex = pos + itemName.Length + 2;
                }
                

                // Puts the caret right after the inserted placeholder, so a further double-click
                // inserts after it.
                txtResult.SelectionStart = startIndex;
                // The window is activated before the text box, so keyboard focus ends up in the
                // box after the tree click.
                this.Focus();
                txtResult.Focus();
            }
        }





        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog;
            // otherwise WPF throws InvalidOperationException. ShowDialog then returns true to the
            // caller.
            DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Like OK, but ShowDialog returns false, so the caller can discard the edit.
            DialogResult = false;
            this.Close();
        }
    }


    /// <summary>
    /// 数据项
    /// </summary>
    public class DataItem : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        #region Fiek

        private String disName;

        private String value;
        private String toolTipMc;
        private String imagePath;
        private System.Type dataType;
        private bool isSelected;
        private bool isExpand;

        private DataItem parent;
        private ObservableCollection<DataItem> items;

        #endregion

        #region Constructor 

        /// <summary>
        /// Used with object initializers in GetDataItems. Properties stay null until set, except
        /// Items, which is created on demand.
        /// </summary>
        public DataItem()
        {

        }
        /// <summary>
        /// The tip and path default to empty strings. Items and Parent are left unset.
        /// </summary>
        public DataItem(string name, string val, Type dataType, string tip = "", string path = "")
        {
            Name = name;
            Value = val;
            DataType = dataType;
            ImagePath = path;
            ToolTipMc = tip;
        }
        #endregion

        #region Propertys

        private String name;

        /// <summary>
        /// Each setter stores the value and then raises OnPropertyChanged with the property's own
        /// name, so bound tree views update.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        public string DisName
        {
            get { return disName; }
            set { disName = value; OnPropertyChanged("DisName"); }
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; OnPropertyChanged("Value"); }
        }

        public String ToolTipMc
        {
            get { return toolTipMc; }
            set { toolTipMc = value; OnPropertyChanged("ToolTipMc"); }
        }

        public String ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; OnPropertyChanged("ImagePath"); }
        }

        public System.Type DataType
        {
            get { return dataType; }
            set { dataType = value; OnPropertyChanged("DataType"); }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        public bool IsExpand
        {
            get { return isExpand; }
            set { isExpand = value; OnPropertyChanged("IsExpand"); }
        }

        public DataItem Parent
        {
            get { return parent; }
            set { parent = value; OnPropertyChanged("Parent"); }
        }

        public ObservableCollection<DataItem> Items
        {
            // Created lazily on first read without raising a notification. Assigning a new
            // collection raises "Items".
            get { return items ?? (items = new ObservableCollection<DataItem>()); }
            set { items = value; OnPropertyChanged("Items"); }
        }

        #endregion
    }


    /// <summary>
    /// 表格控件
    /// </summary>
    public class QdzhSelFlexGrid : C1FlexGrid
    {
        #region Constructor

        public QdzhSelFlexGrid()
        {

        }
        #endregion
        #region Method Rewrite
        /// <summary>
        /// Every row the grid creates for a bound item is marked selected before it is returned, so
        /// a freshly bound grid shows all its data rows selected.
        /// </summary>
        protected override C1.WPF.FlexGrid.Row CreateBoundRow(object dataItem)
        {
            Row row = base.CreateBoundRow(dataItem);
            row.IsSelected = true;
            return row;
        }

        #endregion
    }

}
