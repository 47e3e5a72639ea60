/*
 * Holds one named price adjustment row with old, new and target values and a rate, all starting at
 * zero; only IsChanged raises a change notification.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.Core.Model
{
    public class PriceAdjustment:ModelBase
    {
        public PriceAdjustment(string _mc)
        {
            Name = _mc;
        }
        public string Name { get; set; } = "";
        public decimal OldBj { get; set; } = 0m;
        public decimal NewBj { get; set; } = 0m;
        public decimal HopeBj { get; set; } = 0m;
        public decimal AdjustmentRate { get; set; } = 0m;

        bool bchange= false;
        public bool IsChanged { get { return bchange; } set { bchange = value; NotifyPropertyChanged("IsChanged"); } }
    }
}
