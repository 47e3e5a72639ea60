/*
 * Writes an offline template and package into a subfolder of a user-chosen folder, and lets the
 * user bind Records to a project found by name. Both export and project change read Records, so
 * the caller is expected to set it before those buttons are used. A project lookup either changes
 * the task directly for a single match or opens XmList and handles the chosen item in SelectItem.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Client;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ExtensionCore.Engine;
using Alvorio.WPF.ZaoJia.Core.Common;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Alvorio.WPF.ZaoJia.Core.Dog
{
    /// <summary>
    /// SaveWithOutKey.xaml 的交互逻辑
    /// </summary>
    public partial class SaveWithOutKey : Window
    {
        string xmid;
        public SaveWithOutKey()
        {
            InitializeComponent();
        }
        public List<Model_Temp> Records { get; set; }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(folderpath.Text)) {
                MessageBox.Show("请选择路径");
                return;
            }
            // Export is refused when fg.Rows.Count is 2 or more; 0 or 1 rows continue.
            if (fg.Rows.Count>=2) {
                MessageBox.Show("最多可选择1个锁包导出");
                return; 
            }
            // The output subfolder is created if absent, so the helper calls below can write into
            // it.
            var resultpath = folderpath.Text + "\\离线锁包\\";
            if (!Directory.Exists(resultpath)) {
                Directory.CreateDirectory(resultpath);
            }
            
            try
            {
                // The template is written only when Records has entries, but the package is
                // created in either case. An exception from either helper is shown and the window
                // stays open; only success reaches Close.
                if (Records.Count > 0)
                {
                    Common.DataSaveHelper.Instance.CreateHyb(resultpath, "离线作业模板", Records);
                }
                Common.DataSaveHelper.Instance.CreateNoXmPackage(resultpath);
                MessageBox.Show("离线作业模板、离线作业锁包生成成功!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }


            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog FileDialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult dr = FileDialog.ShowDialog();
            // Only an OK result updates the path text, so cancelling keeps the previous value.
            if (dr == System.Windows.Forms.DialogResult.OK)
                folderpath.Text = FileDialog.SelectedPath;
        }

        private async void Button_Click_2(object sender, RoutedEventArgs e)
        {
            Controls.FRM_Rename tempRename = new Controls.FRM_Rename();
            tempRename.ShowDialog();
            var name = tempRename.MyFileInfo.fileName;
            // The name entered in the rename dialog is used as the project search term, and an
            // empty name skips the lookup.
            if (!string.IsNullOrEmpty(name))
            {
                // The query is JSON built by concatenation: page 1, 15 rows, filtered by the login
                // ID and the name. Only ReCode "1" counts as success.
                InterfaceB.ResultObj<List<XmProject_Data>> resultObj = await PublicEngine.Instance.GetXMList("{\"useid\":\"" + DataSaveHelper.Instance.LoginInfo.ID + "\",\"name\":\"" + name + "\",\"page\":1, \"rows\":15,\"from\":\"\"}");
                if (resultObj.ReCode == "1")
                {

                    List<XmProject_Data> project = resultObj.Data;
                    // Several matches open XmList, whose OnSetLSXM event routes the pick to
                    // SelectItem. A single match changes the task directly, and zero matches do
                    // nothing.
                    if (project.Count>1) {
                        Controls.XmList xmList = new Controls.XmList(project);
                        xmList.OnSetLSXM +=new Controls.XmList.SetLSXM(SelectItem);
                        xmList.ShowDialog();
                        
                    }
                    else if (project.Count == 1)
                    {
                       await PublicEngine.Instance.ChangeMXTTask(project[0].XMID, Records, project[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the XmList pick with the same ChangeMXTTask call used for a single match.
        /// </summary>
        private async void SelectItem(XmProject_Data temp)
        {
            await PublicEngine.Instance.ChangeMXTTask(temp.XMID, Records, temp);
        }
    }

    
}
