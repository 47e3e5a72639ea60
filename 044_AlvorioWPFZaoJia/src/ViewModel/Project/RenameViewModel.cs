/*
 * Holds the state of a rename prompt: an editable new name, the name it started from, a hint text
 * and a visibility flag. The three properties raise change notifications so bound views update.
 * LoadData seeds both names with the same value, after which edits change only NewName.
 */
using System.Management;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Interface;

namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    public class RenameViewModel : ModelBase
    {
        private string mc;
        /// <summary>
        /// 名称
        /// </summary>
        public string NewName
        {
            set
            {
                mc = value;
                RaisePropertyChanged("NewName");
            }
            get { return mc; }
        }
        /// <summary>
        /// Keeps the name passed to LoadData; it is not changed when NewName is edited.
        /// </summary>
        public string OldMc;

        private string myts;
        /// <summary>
        /// 提示
        /// </summary>
        public string Myts
        {
            set
            {
                myts = value;
                RaisePropertyChanged("Myts");
            }
            get { return myts; }
        }

        /// <summary>
        /// 是否显示项目（false不显示，true）
        /// </summary>
        private bool isShow = true;
        /// <summary>
        /// Starts as true until set otherwise.
        /// </summary>
        public bool IsShow
        {
            get
            {
                return isShow;
            }
            set
            {
                isShow = value;
                RaisePropertyChanged("IsShow");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RenameViewModel"/> class.
        /// </summary>
        public RenameViewModel()
        {
        }

        /// <summary>
        /// Loads the data.
        /// 加载数据
        /// </summary>
        /// <param name="_Name">_ name.</param>
        public void LoadData(string _Name)
        {
            // Set through the property so bound views are notified; OldMc is a plain field and
            // raises nothing.
            this.NewName = _Name;
            OldMc = _Name;
        }
    }
}
