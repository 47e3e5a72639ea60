/*
 * Wraps a CostItem3 with selection and page-marking flags for binding. Selected refuses to turn on
 * when the source's Sh_Flag is 1, and IsShuaY only moves in the direction that matches Selected.
 * CanSel is worked out from the source's Sh_Flag each time it is read.
 */
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.BLL;
using ActiproSoftware.Windows.Controls.Ribbon;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.Core.Model
{
    public class SelectableItem : ModelBase
    {
        public CostItem3 SourceItem { get; set; }

        

        #region 选中
        private bool sel = false;
        /// <summary>
        /// Setting true on an item whose Sh_Flag is 1 is dropped without notification; false is
        /// always accepted, and a null SourceItem sets no limit.
        /// </summary>
        public bool Selected { get { return sel; } set { if (value == true && this.SourceItem != null && this.SourceItem.Sh_Flag == 1) return; sel = value; NotifyPropertyChanged("Selected"); } }
        #endregion

        #region 选中
        private bool canSel = false;
        public bool CanSel
        {
            get
            {

                // The getter ignores canSel: with no source it returns false, otherwise true
                // unless Sh_Flag equals SHENHE_OK_FLAG; the setter only stores and notifies.
                if (this.SourceItem != null)
                {
                    if (this.SourceItem.Sh_Flag == ZaoJiaConstCommon.ZJ_Constants.SHENHE_OK_FLAG)
                        return false;
                    else
                        return true;
                }
                return false;
            }
            set { canSel = value; NotifyPropertyChanged("CanSel"); }
        }
        #endregion


        #region 书页签
        public ZaoJia_De_ShuaYGL ShuaYGL { get; set; } = null;
        bool isDone = false;
        public bool IsDone
        {
            get { return isDone; }
            set
            {
                isDone = value;
                NotifyPropertyChanged("IsDone");
            }
        }

        bool isShuaY = false;
        public bool IsShuaY
        {
            get { return isShuaY; }
            set
            {
                // IsShuaY can become true only while Selected is true and false only while
                // Selected is false; with Selected true, setting false is dropped. Later changes
                // to Selected leave IsShuaY as it is.
                if(value== true && Selected== false)
                    return;
                if (value == false && Selected == true)
                    return;

                isShuaY = value;
                NotifyPropertyChanged("IsShuaY");
            }
        }

        #endregion


    }
}
