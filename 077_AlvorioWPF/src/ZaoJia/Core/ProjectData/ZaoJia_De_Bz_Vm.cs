/*
 * Wraps a ZaoJia_De_Bz with a selection flag and a decimal Ratio; the constructor sets all three,
 * with IsSel false and Ratio 1 unless they are passed in.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 用于 选择定额后生成 专业 选择窗体 数据源
    /// </summary>
    public class ZaoJia_De_Bz_Vm : ModelBase
    {
        public ZaoJia_De_Bz zaoJia_De_Bz { set; get; }
        public bool IsSel { set; get; }

        public decimal Ratio
        {
            get { return _bzXs; }
            set { _bzXs = value; }
        }
        /// <summary>
        /// The constructor always overwrites this 1 with its bzXs argument.
        /// </summary>
        decimal _bzXs = 1;

        public ZaoJia_De_Bz_Vm(ZaoJia_De_Bz bz, bool isSel = false, decimal bzXs = 1)
        {
            zaoJia_De_Bz = bz;
            IsSel = isSel;
            this.Ratio = bzXs;
        }
    }
}
