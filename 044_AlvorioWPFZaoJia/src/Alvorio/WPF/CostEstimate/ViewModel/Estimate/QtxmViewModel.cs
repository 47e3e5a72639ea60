/*
 * Declares the partial QtxmViewModel shell and two bindable row models whose properties store a
 * backing field and then raise a change notification through ModelBase. Setters notify on every
 * assignment, even when the value is unchanged, and nothing here computes a value.
 */
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using System;

namespace Alvorio.WPF.CostEstimate.ViewModel.Estimate
{
    public partial class QtxmViewModel : Alvorio.WPF.ZaoJia.Model.ModelBase, IViewModel, IMvvmData, IDisposable
    {
    }

    /// <summary>
    /// One estimate line; CalcSubtotal and MeasureUnitPrice are stored values that this class never
    /// derives from AdjustmentFactor or from each other.
    /// </summary>
    public class CostItem : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        private int m_Xh;
        private MainMaterialEntry m_Zgj;
        private decimal m_Tzxs;
        private decimal m_JxsHj;
        private decimal m_DjCs;

        public int SerialNo
        {
            get { return m_Xh; }
            // The string passed to RaisePropertyChanged must match the property name exactly, or
            // bindings to it will not update; the same holds for every setter below.
            set { m_Xh = value; this.RaisePropertyChanged("SerialNo"); }
        }

        public MainMaterialEntry Category
        {
            get { return m_Zgj; }
            set { m_Zgj = value; this.RaisePropertyChanged("Category"); }
        }

        public decimal AdjustmentFactor
        {
            get { return m_Tzxs; }
            set { m_Tzxs = value; this.RaisePropertyChanged("AdjustmentFactor"); }
        }

        public decimal CalcSubtotal
        {
            get { return m_JxsHj; }
            set { m_JxsHj = value; this.RaisePropertyChanged("CalcSubtotal"); }
        }

        public decimal MeasureUnitPrice
        {
            get { return m_DjCs; }
            set { m_DjCs = value; this.RaisePropertyChanged("MeasureUnitPrice"); }
        }

    }


    /// <summary>
    /// 各专业合计
    /// </summary>
    public class SummaryRow : Alvorio.WPF.ZaoJia.Model.ModelBase
    {
        private string m_Zy;
        private decimal m_Hj;

        public string Description
        {
            get { return m_Zy; }
            set { m_Zy = value; this.RaisePropertyChanged("Description"); }
        }

        public decimal Total
        {
            get { return m_Hj; }
            set { m_Hj = value; this.RaisePropertyChanged("Total"); }
        }
    }
}
