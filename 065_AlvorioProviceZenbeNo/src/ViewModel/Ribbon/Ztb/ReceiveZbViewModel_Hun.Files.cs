// Own code written for the build: the file steps the province's tender receiving (ReceiveZbViewModel_Hun) calls
// (where the bid goes, which files it carries, its name, the check before a converted file is saved), and the
// names it reads from the tender list, the unit work and the project; no part holds them.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    public partial class ReceiveZbViewModel_Hun
    {
        /// <summary>The folder the bid is written to: savePath when given, else the one the user picks (null when cancelled).</summary>
        string getSavePath(Window view, string savePath)
        {
            if (!string.IsNullOrWhiteSpace(savePath))
                return savePath;
            using (var dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                return dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dlg.SelectedPath : null;
            }
        }

        /// <summary>The codes of the tender files chosen (LstSelZB).</summary>
        List<string> getFileGuidList()
        {
            return LstSelZB?.Select(t => t.Code).Where(c => !string.IsNullOrEmpty(c)).ToList();
        }

        /// <summary>The tender's name (its file name without extension); fileName: the bid file it gives (name.zbs).</summary>
        string GetZbFileName(string path, out string fileName)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            fileName = name + ".zbs";
            return name;
        }

        /// <summary>Whether a converted file may be saved: only into a folder that exists.</summary>
        bool ZtbBeforeSaveCallback(string file)
        {
            string dir = Path.GetDirectoryName(file);
            return string.IsNullOrEmpty(dir) || Directory.Exists(dir);
        }
    }

    public static class ReceiveZbNames
    {
        /// <summary>FileName: the tender file a tender node stands for (its pathMDB).</summary>
        extension(ZtbTree t)
        {
            public string FileName { get { return t.pathMDB; } set { t.pathMDB = value; } }
        }

        /// <summary>ProjectGuid: the code of the project the unit work is in (its top row's GcGuid);
        /// ProTypePrj: the project type its information sheet gives.</summary>
        extension(ZaoJia_Property p)
        {
            public string ProjectGuid
            {
                get
                {
                    var top = p;
                    while (top.Parent != null) top = top.Parent;
                    return top.GcGuid;
                }
            }

            public string ProTypePrj { get { return p.Gcxx.GCLB; } }
        }

        /// <summary>Guid: the project's key (项目主键).</summary>
        extension(XmProject_Data xm)
        {
            public string Guid { get { return xm.SJXM["项目主键"].Value; } }
        }
    }
}
