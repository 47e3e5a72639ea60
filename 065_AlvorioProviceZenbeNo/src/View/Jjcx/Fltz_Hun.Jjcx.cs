// Own code written for the build: the fee fields of a pricing-procedure line that 065's fee editor (JjcxViewModel_Hun with
// its window FltzModify_Hun) shows and saves back, which the first-commit Fltz_Hun lacks (amounts as its other fees,
// decimal; names, codes and dates as text), and the record's own load and save on the model database's fee rows
// (WpfHelper.XmMdlObjDB.FltzCRUD): the rows a filter "Name = 'value'" picks are counted (Rows), one is loaded
// (SelectList) and this one stored (Post).
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Alvorio.WPF.ZaoJia.Core.Common;

namespace Alvorio.Provice.ZenbeNo.View.Jjcx
{
    public partial class Fltz_Hun
    {
        public string Guid { get; set; }

        /// <summary>The filter this record is searched by, e.g. "Guid = 'x'".</summary>
        public string SearchWhere { get; set; }
        public string LastSearchWhere { get; set; }

        /// <summary>How many stored rows the last search found.</summary>
        public int Rows { get; set; }

        public void SearchCount()
        {
            Rows = WpfHelper.XmMdlObjDB.FltzCRUD.Retrieve(Matches(LastSearchWhere)).Count;
        }

        /// <summary>Loads the stored row the filter picks into this record.</summary>
        public void SelectList(Fltz_Hun filter)
        {
            Fltz_Hun row = WpfHelper.XmMdlObjDB.FltzCRUD.Retrieve(Matches(filter.SearchWhere)).FirstOrDefault();
            if (row != null)
                CopyFields(row, this);
        }

        /// <summary>Stores this record in place of the stored row with its Guid.</summary>
        public bool Post()
        {
            Fltz_Hun row = WpfHelper.XmMdlObjDB.FltzCRUD.Retrieve(o => o.Guid == Guid).FirstOrDefault();
            if (row == null)
                return false;
            CopyFields(this, row);
            return true;
        }

        /// <summary>The line as the fee tree shows it (the fields both have).</summary>
        public object Convert()
        {
            MyJjcxFl_Hun row = new MyJjcxFl_Hun();
            CopyFields(this, row);
            return row;
        }

        private static Func<Fltz_Hun, bool> Matches(string where)
        {
            Match m = Regex.Match(where ?? "", @"^\s*(\w+)\s*=\s*'((?:[^']|'')*)'\s*$");
            if (!m.Success)
                return o => false;
            PropertyInfo p = typeof(Fltz_Hun).GetProperty(m.Groups[1].Value);
            string value = m.Groups[2].Value.Replace("''", "'");
            return o => p != null && string.Equals(System.Convert.ToString(p.GetValue(o, null)), value);
        }

        /// <summary>Copies the values of the public fields both objects have by name.</summary>
        internal static void CopyFields(object from, object to)
        {
            foreach (PropertyInfo p in from.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                PropertyInfo q = to.GetType().GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance);
                if (q == null || !q.CanWrite || !p.CanRead || p.GetIndexParameters().Length > 0 || q.GetIndexParameters().Length > 0)
                    continue;
                if (!q.PropertyType.IsAssignableFrom(p.PropertyType) || p.DeclaringType == typeof(Alvorio.WPF.ZaoJia.Model.ModelBase))
                    continue;
                q.SetValue(to, p.GetValue(from, null), null);
            }
        }

        public decimal Scj { get; set; }
        public decimal Yqf { get; set; }
        public decimal Zzy { get; set; }
        public decimal Jgd { get; set; }
        public decimal Wgd { get; set; }
        public decimal Zjf { get; set; }
        public decimal Jbfwfgf { get; set; }
        public decimal Fy { get; set; }
        public decimal Zc { get; set; }
        public decimal Zjbhfy { get; set; }
        public decimal Ylf { get; set; }
        public decimal Rhgf { get; set; }
        public decimal Zdhsf { get; set; }
        public decimal Qtf { get; set; }
        public decimal Sjsfwf { get; set; }
        public decimal Kcsjf { get; set; }
        public decimal Dzq { get; set; }
        public decimal Zjshf { get; set; }
        public decimal Dsjf { get; set; }
        public decimal Zlzjf { get; set; }
        public decimal Fbfxjcsf { get; set; }
        public decimal Rjfxqyyjzlzjf { get; set; }
        public decimal Tbqrhbgf { get; set; }
        public decimal Gczxf { get; set; }
        public decimal Bygcyszsf { get; set; }
        public decimal Dlgcdcsjf { get; set; }
        public decimal Nnsjf { get; set; }
        public decimal Sxskyyxyfy { get; set; }
        public decimal Jslh { get; set; }
        public decimal Lscjf { get; set; }
        public decimal Jxcj { get; set; }
        public decimal Jx { get; set; }
        public decimal Wted { get; set; }
        public decimal Ytcb { get; set; }
        public decimal Fs { get; set; }
        public decimal Zzj { get; set; }
        public decimal Zyf { get; set; }
        public decimal Zxzlshf { get; set; }
        public decimal Pjf { get; set; }
        public decimal Gff { get; set; }
        public decimal Jtcg { get; set; }
        public decimal Tbzh { get; set; }
        public decimal Cwfwf { get; set; }
        public decimal Bkf { get; set; }
        public decimal Sj { get; set; }
        public decimal Ljgyldje { get; set; }
        public decimal Lrhs { get; set; }
        public decimal Zdsds { get; set; }
        public decimal Lsfs { get; set; }
        public decimal Lskxfy { get; set; }
        public decimal Nssds { get; set; }
        public decimal Lskckf { get; set; }
        public decimal Sxf { get; set; }
        public decimal Gljt { get; set; }
        public decimal Dz { get; set; }
        public decimal Tgsgqy { get; set; }
        public decimal Zgbfy { get; set; }
        public decimal Qtf251 { get; set; }
        public decimal Qtf252 { get; set; }
        public decimal Qtf253 { get; set; }
        public decimal Qtf254 { get; set; }
        public decimal Gxt { get; set; }
        public decimal Slb { get; set; }
        public decimal Xfaqpgf { get; set; }
        public decimal Sgqydg { get; set; }
        public decimal Hjbcsf { get; set; }
        public decimal Jrcc { get; set; }
        public decimal Ld { get; set; }
        public decimal Zzstsf { get; set; }
        public decimal Zys { get; set; }
        public decimal Whjssf { get; set; }
        public decimal Jyfj { get; set; }
        public decimal Esf { get; set; }
        public decimal Jybtyf { get; set; }
        public decimal Yjf { get; set; }
        public decimal Lrtzf { get; set; }
        public decimal Chf { get; set; }
        public decimal Sjbf { get; set; }
        public decimal Sjdw { get; set; }
        public decimal Sblgf { get; set; }
        public decimal Zxbf { get; set; }
        public decimal Xdtxs { get; set; }
        public decimal Jdy { get; set; }
        public decimal Fwae { get; set; }
        public decimal Gkf { get; set; }
        public decimal Alf { get; set; }
        public decimal Scts { get; set; }
        public decimal Bzctx { get; set; }
        public decimal Ctx { get; set; }
        public decimal Gckcsf { get; set; }
        public decimal Giasf { get; set; }
        public decimal Gxbgsf { get; set; }
        public decimal Jdbgsf { get; set; }
        public decimal Gcjssf { get; set; }
        public decimal Htgy { get; set; }
        public decimal Jsyjd { get; set; }
        public decimal Jsyfy { get; set; }
        public decimal Sgyjq { get; set; }
        public decimal Mtsbcxcyq { get; set; }
        public decimal Dlgcyjle { get; set; }
        public decimal Ssgjs { get; set; }
        public decimal Fwds { get; set; }
        public decimal Wts { get; set; }
        public decimal Zgbfbj { get; set; }
        public decimal Tdszf { get; set; }
        public decimal Zzhgsun { get; set; }
        public decimal Sfwj { get; set; }
        public decimal Dbf { get; set; }
        public decimal Lzblf { get; set; }
        public decimal Zzs { get; set; }
        public decimal Dwyj { get; set; }
        public decimal Jsybgzxf { get; set; }
        public decimal Bdmyyjq { get; set; }
        public decimal Jbdjsyq { get; set; }
        public decimal Lxjb { get; set; }
        public decimal Glftsf { get; set; }
        public decimal Ctxzlj { get; set; }
        public decimal Sjbcsf { get; set; }
        public decimal Zstsf { get; set; }
        public decimal Tzmtsbcxcyq { get; set; }
        public decimal Dzxxlhgczj { get; set; }
        public decimal Ccb { get; set; }
        public decimal Cba { get; set; }
        public decimal Qt { get; set; }
        public decimal Sj1 { get; set; }
        public decimal BzXs { get; set; }
        public decimal Js1 { get; set; }
        public decimal Bkfh { get; set; }
        public decimal Glsj1 { get; set; }
        public decimal Gljbf1 { get; set; }
        public decimal Slsj { get; set; }
        public decimal Zzgtxgfy { get; set; }
        public decimal Jcj { get; set; }
        public decimal Jitc { get; set; }
        public decimal Jibc { get; set; }
        public decimal Jiba { get; set; }
        public decimal Glsj3 { get; set; }
        public decimal Gljbf3 { get; set; }
        public decimal Qt1 { get; set; }
        public decimal Qt2 { get; set; }
        public decimal Jcsj { get; set; }
        public decimal Dj { get; set; }
        public decimal Yd { get; set; }
        public decimal Yt { get; set; }
        public decimal Jt { get; set; }
        public decimal Jd { get; set; }
        public decimal Jdy10p { get; set; }
        public decimal Jde35 { get; set; }
        public decimal Tz { get; set; }
        public string Dw { get; set; }
        public string Xmmc { get; set; }
        public string Gck { get; set; }
        public string Zck { get; set; }
        public decimal Gzl { get; set; }
        public decimal Gs { get; set; }
        public decimal Sl1 { get; set; }
        public decimal Bz { get; set; }
        public decimal Gcl1 { get; set; }
        public decimal Sl2 { get; set; }
        public decimal Gcl2 { get; set; }
        public decimal Zl { get; set; }
        public decimal St { get; set; }
        public decimal Gcltgbfy { get; set; }
        public string Bwldm { get; set; }
        public decimal Je { get; set; }
        public string Ghds { get; set; }
        public string Sdds { get; set; }
        public decimal Glsj { get; set; }
        public string Jsqx { get; set; }
        public decimal Zhdgy { get; set; }
        public decimal Dljzgcrj { get; set; }
        public decimal Sgqj { get; set; }
        public decimal Jsqxfw { get; set; }
        public string Jsqxxzkssj { get; set; }
        public string Jsqxxzjssj { get; set; }
        public string Bsqxxzkssj { get; set; }
        public string Bsqxxzjssj { get; set; }
        public decimal SdpdgyLjcwzj { get; set; }
        public decimal Zl1 { get; set; }
        public decimal Vlfjjrj { get; set; }
        public string Bhzhdgyxzkssj { get; set; }
        public string Bhzhdgyxzjssj { get; set; }
        public decimal Vfhbgz { get; set; }
        public decimal Dzxxlhkz { get; set; }
        public decimal Dljzgcsgj { get; set; }
        public decimal Blldhj1 { get; set; }
        public decimal Bvfh11 { get; set; }
        public string Gys { get; set; }
        public string Gzl_Is_Jjcx_Bz { get; set; }
        public decimal Zl2 { get; set; }
        public string Sgrw { get; set; }
        public decimal Tlzzj { get; set; }
        public decimal Jcj1 { get; set; }
        public decimal Bkfhjcj { get; set; }
        public decimal Bgfysj { get; set; }
        public decimal Bfjcj { get; set; }
        public decimal Gcsl { get; set; }
        public decimal Sjkw { get; set; }
        public decimal Zl3 { get; set; }
        public decimal Gclwzlx { get; set; }
        public decimal Qtf1 { get; set; }
        public decimal S { get; set; }
        public decimal Jsj1 { get; set; }
        public decimal Yjf1 { get; set; }
        public decimal Gcsjj { get; set; }
        public decimal Jfss { get; set; }
        public decimal Tms { get; set; }
        public decimal Tjglj { get; set; }
        public decimal Ycs { get; set; }
        public decimal Sbz { get; set; }
        public decimal Sbjrw { get; set; }
        public decimal Sbrw { get; set; }
        public decimal Yxqgcsl { get; set; }
        public decimal Sjkw2 { get; set; }
        public decimal Slzb { get; set; }
        public decimal Slml { get; set; }
        public string Tamc { get; set; }
        public string Bzgzzd { get; set; }
        public decimal Zcddzj { get; set; }
        public decimal Cj { get; set; }
        public decimal Scc { get; set; }
        public decimal Pgkd { get; set; }
        public decimal Ydsgj { get; set; }
        public decimal Y { get; set; }
        public decimal Z { get; set; }
        public decimal X { get; set; }
    }
}
