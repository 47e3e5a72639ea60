/*
 * Derives from AzfyViewModel and replaces its checks, calculation and creation steps with fixed
 * results: the check and deal methods report true without touching their arguments, the public
 * actions do nothing, and the lookups return null.
 */
using Alvorio.WPF.ZaoJia.Gzycz.ViewModels;
using System.Windows;
using Alvorio.WPF.ZaoJia.FlexGridDrag;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.Manager;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.Entity;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Gzycz
{
    public class AzfyViewModel_Hun : AzfyViewModel
    {
        /// <summary>
        /// The getter always yields true and the setter discards any value, so assigning false
        /// leaves it true.
        /// </summary>
        public bool CsxmEnabled
        {
            get { return true; }
            set { }
        }

        protected override bool CheckDek()
        {
            return true;
        }

        protected override bool DealAzfy(bool fenbu)
        {
            return true;
        }

        protected override bool Deal2014QzsbAzfy(ZaoJia_Azfy azfy_gc, UndoRedoData cmd, bool fenbu)
        {
            return true;
        }

        /// <summary>
        /// Sets fw to 0 and returns null for every bh.
        /// </summary>
        protected override string getsplit(string bh, out int fw)
        {
            fw = 0;
            return null;
        }

        public override void JsAzfy(GzyczModel m)
        {

        }

        public override void AzfyMcChange()
        {
        }


        #region add

        public override void NewRcj(ZaoJia_Azfy azfy_gc, ZhysTransaction zhys)
        {
        }

        /// <summary>
        /// Returns null for every azfy_gc instead of a transaction.
        /// </summary>
        protected override ZhysTransaction NewZhys(ZaoJia_Azfy azfy_gc)
        {
            return null;
        }

        #endregion
    }
}
