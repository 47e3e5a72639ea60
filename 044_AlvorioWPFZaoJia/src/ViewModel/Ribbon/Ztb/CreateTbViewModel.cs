// Own code written for the build: the base of the provinces' bid-file view models (058's CreateTbViewModel_GarneTia),
// written from it, beside CreateZbViewModel. Each step is virtual; a province overrides the steps it needs. Making
// the bid file itself (compiling, encrypting, signing) is the bid-file engine's work, which no part holds (065's
// ZtbEngine.cs stands in for it for that province): here StartExport has nothing to hand the bid to and does nothing.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb
{
    /// <summary>The unit project the bid is made for and the bid's file lists.</summary>
    public class CreateTbModel
    {
        public ZaoJia_Gc CurrentGC { get; set; }

        /// <summary>Set when the project information is to be edited before the bid is made.</summary>
        public bool EidtXmxxForCreattb;

        /// <summary>资审文件</summary>
        public ObservableCollection<ZtbFile> ZswjFile { get; set; }
        /// <summary>投标资料</summary>
        public ObservableCollection<ZtbFile> TbzlFile { get; set; }
        public ObservableCollection<ZtbFile> CjhtqdbFile { get; set; }
        public ObservableCollection<ZtbFile> HtqdbFile { get; set; }
        /// <summary>施工方案</summary>
        public ObservableCollection<ZtbFile> SgfaFile { get; set; }
        /// <summary>投标书概述和截图</summary>
        public ObservableCollection<ZtbFile> TbsgskFile { get; set; }
        /// <summary>价格项</summary>
        public ObservableCollection<ZtbFile> JgxlFile { get; set; }
        public ObservableCollection<ZtbFile> CkljFile { get; set; }
        public ObservableCollection<ZtbFile> HtlrFile { get; set; }

        /// <summary>Makes the file lists ready; lists already loaded keep their rows.</summary>
        public void LoadFiles()
        {
            ZswjFile = ZswjFile ?? new ObservableCollection<ZtbFile>();
            TbzlFile = TbzlFile ?? new ObservableCollection<ZtbFile>();
            CjhtqdbFile = CjhtqdbFile ?? new ObservableCollection<ZtbFile>();
            HtqdbFile = HtqdbFile ?? new ObservableCollection<ZtbFile>();
            SgfaFile = SgfaFile ?? new ObservableCollection<ZtbFile>();
            TbsgskFile = TbsgskFile ?? new ObservableCollection<ZtbFile>();
            JgxlFile = JgxlFile ?? new ObservableCollection<ZtbFile>();
            CkljFile = CkljFile ?? new ObservableCollection<ZtbFile>();
            HtlrFile = HtlrFile ?? new ObservableCollection<ZtbFile>();
        }

        /// <summary>Takes the checked unit project as the one the bid is made for.</summary>
        public void CheckInfo(ref ZaoJia_Gc gc)
        {
            CurrentGC = gc;
        }
    }

    public class CreateTbViewModel : ModelBase
    {
        public CreateTbModel CreateTbModel { get; set; } = new CreateTbModel();

        /// <summary>The bid's configuration file.</summary>
        public string TbConfig { get; set; }

        /// <summary>The bid file written.</summary>
        public string TbInfo { get; set; }

        /// <summary>Writes the bid file for the chosen interface (iFace).</summary>
        public virtual void CreatTbXml(int iFace)
        {
        }

        /// <summary>Chooses the tender files the bid takes in.</summary>
        public virtual void SelZbFiles()
        {
            CreateTbModel.LoadFiles();
        }

        /// <summary>Checks the project information before the bid is made; bEditXmxx asks for it to be edited.</summary>
        public virtual bool CheckGcInfo(object obj, int ztbflag, ref bool bEditXmxx)
        {
            return true;
        }

        /// <summary>Asks whether the bid file is to be made; false when the user declines.</summary>
        public virtual bool ShowRes(int iFace)
        {
            return MessageBox.Show("是否生成投标文件?\r\n" + TbInfo, "提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        /// <summary>Makes the bid file (TbInfo) by the bid-file engine; no engine is held here.</summary>
        public virtual void StartExport()
        {
        }
    }
}
