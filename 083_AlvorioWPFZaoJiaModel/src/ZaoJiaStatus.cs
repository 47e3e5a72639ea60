/*
 * Holds three pieces of state as plain read-write properties over backing fields: a SwlShow flag,
 * a ZuofaMode value and the selected ZaoJia_GC_Zhys item. Setters store the value as given, with
 * no checks and no change notification.
 */
using BriraLin.GclZaojiaAPI;
using BriraLin.GclZaojiaAPI.DB.Enum;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class ZaoJiaStatus
    {
        private bool _SwlShow;
        public bool SwlShow
        {
            get { return _SwlShow; }
            set { _SwlShow = value; }
        }

        private ZuofaMode _zuofaMode;
        public ZuofaMode ZuofaMode
        {
            get { return _zuofaMode; }
            set { _zuofaMode = value; }
        }

        private ZaoJia_GC_Zhys _SelectedQuantityItem;
        public ZaoJia_GC_Zhys SelectedQuantityItem
        {
            get { return _SelectedQuantityItem; }
            set { _SelectedQuantityItem = value; }
        }
    }
}
