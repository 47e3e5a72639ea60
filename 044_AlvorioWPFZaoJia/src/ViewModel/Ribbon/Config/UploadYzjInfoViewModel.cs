/*
 * Pairs files with a selection flag, and the upload view model keeps a list of these pairs so a
 * file list can track which files are checked.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Web;

using Microsoft.Win32;
using System.IO;
using FileInfo = System.IO.FileInfo;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using Alvorio.WPF.ZaoJia.Model.Ribbon.Quota;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.DataBaseHelper;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config
{
    public partial class UploadYzjInfoViewModel
    {
        private List<YzjInfoFile> lstFile;

        /// <summary>
        /// Null until assigned; the setter stores the list itself and raises no change
        /// notification.
        /// </summary>
        public List<YzjInfoFile> LstFile
        {
            get { return lstFile; }
            set { lstFile = value; }
        }
    }

    public class YzjInfoFile
    {

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
            }
        }

        /// <summary>
        /// 文件信息
        /// </summary>
        public FileInfo Info
        {
            get { return fileInfo; }
            set { fileInfo = value; }
        }

        /// <summary>
        /// Every file starts unselected.
        /// </summary>
        private bool isSelected = false;

        private FileInfo fileInfo;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="Info"></param>
        public YzjInfoFile(FileInfo Info)
        {
            // Keeps the FileInfo passed in as it is; nothing here reads the file system.
            fileInfo = Info;
        }
    }

}
