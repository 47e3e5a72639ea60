/*
 * A view model for a settings view that lists help files and a user-editable list of tools. The
 * constructor loads help files from the help folder under the ini path, and tool entries from the
 * XML menu file. It also preselects the first item of each list. Add, Del, MoveUp and MoveDown
 * change LstTools in memory only. Nothing reaches disk until ToolsSave rewrites the whole menu
 * file from the list. ToolsInfo is the bindable entry those methods and the XML round-trip share.
 */
using Alvorio.CPB.MAIN.Business.Method.AppData;
using Alvorio.CPB.MAIN.Model.AppData;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.UICom;
using Alvorio.WPF.ZaoJia.View;
using GalnoRia.Room;
using GalnoRia.Office;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;
using Microsoft.Win32;
using System.Collections.ObjectModel;
using C1.WPF.FlexGrid;
using System.IO;
using FileInfo = System.IO.FileInfo;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using System.Xml.Linq;
namespace GalnoRia.Main
{
    public class AddButtonViewModel: ModelBase
    {
        /// <summary>
        /// Both lists are cleared before filling. If either list ends up empty, its selection stays
        /// null, and every tool command then does nothing.
        /// </summary>
        public AddButtonViewModel(int _in_tabSelectedIndex)
        {
            this.tabSelectedIndex = _in_tabSelectedIndex;
            this.LstHelps.Clear();
            foreach( var oo in DirectoryExHelper.GetFile( System.IO.Path.Combine(PublicString.alvorioConstructionCostIniPath, PublicStruct.file_help)))
            {
                    this.LstHelps.Add(oo);
            }
            if (this.LstHelps.Count > 0)
                this.SelHelpFile = this.LstHelps[0];
            this.LstTools.Clear();
            // The XPath matches exactly the shape ToolsSave writes, so a saved file loads back
            // with the same entries in the same order. Menu elements placed elsewhere in the file
            // are not picked up.
            foreach (XElement xx in new XMLHelper(System.IO.Path.Combine(PublicString.alvorioConstructionCostIniPath, PublicStruct.file_menu)).SelectElements("//ParserMenu/Menu"))
            {
                this.LstTools.Add(new ToolsInfo {
                    Path = XMLHelper.GetValue(xx, "Path"),
                    Description = XMLHelper.GetValue(xx, "Description")
                });
            }
            if (this.LstTools.Count > 0)
                this.SelTool = this.LstTools[0];
        }

        /// <summary>
        /// Builds a fresh ParserMenu root with one Menu child per entry, in current list order, and
        /// saves it over the menu file. An empty list writes a root with no children, which the
        /// constructor later reads as no tools.
        /// </summary>
        public void ToolsSave()
        {
            var xml =new XElement("ParserMenu");
            foreach (var oo in this.LstTools)
            {
                var x1 = new XElement("Menu");
                x1.Add(new XElement("Path", oo.Path));
                x1.Add(new XElement("Description", oo.Description));
                xml.Add(x1);
            }
            xml.Save(System.IO.Path.Combine(PublicString.alvorioConstructionCostIniPath, PublicStruct.file_menu));
            this.StatusMessage("常用工具栏保存成功。");
        }



        int _tabSelectedIndex;

        public int tabSelectedIndex
        {
            get
            {
                return this._tabSelectedIndex;

            }
            set
            {
                this.SetProperty<int>(ref this._tabSelectedIndex, value, "tabSelectedIndex");
            }
        }

        ObservableCollection<FileInfo> _lstHelps = new ObservableCollection<FileInfo>();

        public ObservableCollection<FileInfo> LstHelps
        {
            get
            {
                return _lstHelps;

            }
            set
            {
                this.SetProperty<ObservableCollection<FileInfo>>(ref this._lstHelps, value, "LstHelps");
            }
        }

        FileInfo _selHelpFile = null;

        public FileInfo SelHelpFile
        {
            get
            {
                return _selHelpFile;

            }
            set
            {
                this.SetProperty<FileInfo>(ref this._selHelpFile, value, "SelHelpFile");
            }
        }

        ObservableCollection<ToolsInfo> _lstTools = new ObservableCollection<ToolsInfo>();

        public ObservableCollection<ToolsInfo> LstTools
        {
            get
            {
                return _lstTools;

            }
            set
            {
                this.SetProperty<ObservableCollection<ToolsInfo>>(ref this._lstTools, value, "LstTools");
            }
        }

        ToolsInfo _selTool = null;

        public ToolsInfo SelTool
        {
            get
            {
                return _selTool;

            }
            set
            {
                this.SetProperty<ToolsInfo>(ref this._selTool, value, "SelTool");
            }
        }

        /// <summary>
        /// Cancelling the dialog adds nothing. On confirmation the entry is appended at the end
        /// with the full path and the bare file name, e.g. C:\Tools\calc.exe gives Description
        /// calc.exe. Picking the same file twice adds two entries.
        /// </summary>
        public void Add()
        {
            var diag = new Microsoft.Win32.OpenFileDialog();
            if (diag.ShowDialog() == true)
            {
                var file = new FileInfo(diag.FileName);
                this.LstTools.Add(new ToolsInfo
                {
                    Path = file.FullName,
                    Description = file.Name
                });
            }

        }
        /// <summary>
        /// Nothing happens when no tool is selected or the user answers No in the confirmation box,
        /// which shows the selected Path.
        /// </summary>
        public void Del()
        {
            if (this.SelTool!= null )
            {
                if (MessageBox.Show("确实要删除【" + this.SelTool.Path+ "】吗？", "系统提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.LstTools.Remove(this.SelTool);
                }
            }
        }
        /// <summary>
        /// Moves the selected entry one place up by removing and reinserting it: an entry at index
        /// 2 ends at index 1. The idx &gt; 0 check leaves the first entry where it is.
        /// </summary>
        public void MoveUp()
        {
            if (this.SelTool != null)
            {
                var idx = this.LstTools.IndexOf(this.SelTool);
                if (idx > 0)
                {
                    this.LstTools.Remove(this.SelTool);
                    this.LstTools.Insert(idx - 1, this.SelTool);
                }
            }
        }

        /// <summary>
        /// Mirror of MoveUp: in a list of four, an entry at index 1 moves to index 2, while the
        /// entry at index 3 stays because idx is not below Count-1.
        /// </summary>
        public void MoveDown()
        {
            if (this.SelTool != null)
            {
                var idx = this.LstTools.IndexOf(this.SelTool);
                if (idx < this.LstTools.Count-1)
                {
                    this.LstTools.Remove(this.SelTool);
                    this.LstTools.Insert(idx + 1, this.SelTool);
                }
            }


        }



        /// <summary>
        /// A tool entry holding the file location and its display text. Both fields start as empty
        /// strings, so a new entry saves as empty Path and Description elements rather than missing
        /// ones.
        /// </summary>
        public class ToolsInfo : ModelBase
        {
            string _path = "";

            public string Path{
              get
            {
                return _path;

            }
            set
            {
                this.SetProperty<string>(ref this._path, value, "Path");

            }


            }
            string  _description="";

            public string Description
            {
                get
                {
                    return _description;

                }
                set
                {
                    this.SetProperty<string>(ref this._description, value, "Description");

                }


            }
        }
    }
}
