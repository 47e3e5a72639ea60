// Own code written for the build: the fee editor window of a pricing-procedure line (分类调整) that 065's JjcxViewModel_Hun
// opens (SetFile), which no part holds (no .cs or .xaml): in its plainest working form, the named fields the view model
// fills (amounts in FeeBox, texts in TextBox), each under its name, in a scrolling panel.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.Provice.ZenbeNo.View.Jjcx
{
    /// <summary>A box holding an amount.</summary>
    public class FeeBox : TextBox
    {
        public double Value
        {
            get { double d; return double.TryParse(Text, out d) ? d : 0; }
            set { Text = value.ToString(); }
        }
    }

    public class FltzModify_Hun : Window
    {
        public string Guid { get; set; }
        public string MyGuid { get; set; }

        public readonly TextBox GuidInfo = new TextBox();
        public readonly TextBox TreeCode = new TextBox();
        public readonly FeeBox Scj = new FeeBox();
        public readonly FeeBox Yqf = new FeeBox();
        public readonly FeeBox Zzy = new FeeBox();
        public readonly FeeBox Jgd = new FeeBox();
        public readonly FeeBox Wgd = new FeeBox();
        public readonly FeeBox Zjf = new FeeBox();
        public readonly FeeBox Jbfwfgf = new FeeBox();
        public readonly FeeBox Fy = new FeeBox();
        public readonly FeeBox Zc = new FeeBox();
        public readonly FeeBox Zjbhfy = new FeeBox();
        public readonly FeeBox Ylf = new FeeBox();
        public readonly FeeBox Rhgf = new FeeBox();
        public readonly FeeBox Zdhsf = new FeeBox();
        public readonly FeeBox Qtf = new FeeBox();
        public readonly FeeBox Glf = new FeeBox();
        public readonly FeeBox Sjsfwf = new FeeBox();
        public readonly FeeBox Kcsjf = new FeeBox();
        public readonly FeeBox Dzq = new FeeBox();
        public readonly FeeBox Zjshf = new FeeBox();
        public readonly FeeBox Dsjf = new FeeBox();
        public readonly FeeBox Zlzjf = new FeeBox();
        public readonly FeeBox Fbfxjcsf = new FeeBox();
        public readonly FeeBox Rjfxqyyjzlzjf = new FeeBox();
        public readonly FeeBox Tbqrhbgf = new FeeBox();
        public readonly FeeBox Gczxf = new FeeBox();
        public readonly FeeBox Bygcyszsf = new FeeBox();
        public readonly FeeBox Dlgcdcsjf = new FeeBox();
        public readonly FeeBox Nnsjf = new FeeBox();
        public readonly FeeBox Sxskyyxyfy = new FeeBox();
        public readonly FeeBox Jslh = new FeeBox();
        public readonly FeeBox Lscjf = new FeeBox();
        public readonly FeeBox Jxcj = new FeeBox();
        public readonly FeeBox Jx = new FeeBox();
        public readonly FeeBox Wted = new FeeBox();
        public readonly FeeBox Ytcb = new FeeBox();
        public readonly FeeBox Fs = new FeeBox();
        public readonly FeeBox Zzj = new FeeBox();
        public readonly FeeBox Zyf = new FeeBox();
        public readonly FeeBox Zxzlshf = new FeeBox();
        public readonly FeeBox Pjf = new FeeBox();
        public readonly FeeBox Gff = new FeeBox();
        public readonly FeeBox Jtcg = new FeeBox();
        public readonly FeeBox Tbzh = new FeeBox();
        public readonly FeeBox Cwfwf = new FeeBox();
        public readonly FeeBox Bkf = new FeeBox();
        public readonly FeeBox Sj = new FeeBox();
        public readonly FeeBox Ljgyldje = new FeeBox();
        public readonly FeeBox Lrhs = new FeeBox();
        public readonly FeeBox Zdsds = new FeeBox();
        public readonly FeeBox Lsfs = new FeeBox();
        public readonly FeeBox Lskxfy = new FeeBox();
        public readonly FeeBox Nssds = new FeeBox();
        public readonly FeeBox Lskckf = new FeeBox();
        public readonly FeeBox Sxf = new FeeBox();
        public readonly FeeBox Gljt = new FeeBox();
        public readonly FeeBox Dz = new FeeBox();
        public readonly FeeBox Tgsgqy = new FeeBox();
        public readonly FeeBox Zgbfy = new FeeBox();
        public readonly FeeBox Qtf251 = new FeeBox();
        public readonly FeeBox Qtf252 = new FeeBox();
        public readonly FeeBox Qtf253 = new FeeBox();
        public readonly FeeBox Qtf254 = new FeeBox();
        public readonly FeeBox Gxt = new FeeBox();
        public readonly FeeBox Slb = new FeeBox();
        public readonly FeeBox Xfaqpgf = new FeeBox();
        public readonly FeeBox Sgqydg = new FeeBox();
        public readonly FeeBox Hjbcsf = new FeeBox();
        public readonly FeeBox Jrcc = new FeeBox();
        public readonly FeeBox Ld = new FeeBox();
        public readonly FeeBox Zzstsf = new FeeBox();
        public readonly FeeBox Zys = new FeeBox();
        public readonly FeeBox Whjssf = new FeeBox();
        public readonly FeeBox Jyfj = new FeeBox();
        public readonly FeeBox Esf = new FeeBox();
        public readonly FeeBox Jybtyf = new FeeBox();
        public readonly FeeBox Yjf = new FeeBox();
        public readonly FeeBox Lrtzf = new FeeBox();
        public readonly FeeBox Chf = new FeeBox();
        public readonly FeeBox Sjbf = new FeeBox();
        public readonly FeeBox Sjdw = new FeeBox();
        public readonly FeeBox Sblgf = new FeeBox();
        public readonly FeeBox Zxbf = new FeeBox();
        public readonly FeeBox Xdtxs = new FeeBox();
        public readonly FeeBox Jdy = new FeeBox();
        public readonly FeeBox Fwae = new FeeBox();
        public readonly FeeBox Gkf = new FeeBox();
        public readonly FeeBox Alf = new FeeBox();
        public readonly FeeBox Scts = new FeeBox();
        public readonly FeeBox Bzctx = new FeeBox();
        public readonly FeeBox Ctx = new FeeBox();
        public readonly FeeBox Gckcsf = new FeeBox();
        public readonly FeeBox Giasf = new FeeBox();
        public readonly FeeBox Gxbgsf = new FeeBox();
        public readonly FeeBox Jdbgsf = new FeeBox();
        public readonly FeeBox Gcjssf = new FeeBox();
        public readonly FeeBox Htgy = new FeeBox();
        public readonly FeeBox Jsyjd = new FeeBox();
        public readonly FeeBox Jsyfy = new FeeBox();
        public readonly FeeBox Sgyjq = new FeeBox();
        public readonly FeeBox Mtsbcxcyq = new FeeBox();
        public readonly FeeBox Dlgcyjle = new FeeBox();
        public readonly FeeBox Ssgjs = new FeeBox();
        public readonly FeeBox Fwds = new FeeBox();
        public readonly FeeBox Wts = new FeeBox();
        public readonly FeeBox Zgbfbj = new FeeBox();
        public readonly FeeBox Tdszf = new FeeBox();
        public readonly FeeBox Zzhgsun = new FeeBox();
        public readonly FeeBox Sfwj = new FeeBox();
        public readonly FeeBox Dbf = new FeeBox();
        public readonly FeeBox Lzblf = new FeeBox();
        public readonly FeeBox Zzs = new FeeBox();
        public readonly FeeBox Dwyj = new FeeBox();
        public readonly FeeBox Jsybgzxf = new FeeBox();
        public readonly FeeBox Bdmyyjq = new FeeBox();
        public readonly FeeBox Jbdjsyq = new FeeBox();
        public readonly FeeBox Lxjb = new FeeBox();
        public readonly FeeBox Glftsf = new FeeBox();
        public readonly FeeBox Ctxzlj = new FeeBox();
        public readonly FeeBox Sjbcsf = new FeeBox();
        public readonly FeeBox Zstsf = new FeeBox();
        public readonly FeeBox Tzmtsbcxcyq = new FeeBox();
        public readonly FeeBox Dzxxlhgczj = new FeeBox();
        public readonly FeeBox Jzzyys = new FeeBox();
        public readonly FeeBox Jzzydl = new FeeBox();
        public readonly FeeBox Bwsjf = new FeeBox();
        public readonly FeeBox Dzmtsbgmfx = new FeeBox();
        public readonly FeeBox Rltzgcsbxx = new FeeBox();
        public readonly FeeBox Bwscf = new FeeBox();
        public readonly FeeBox Rlgcyjle = new FeeBox();
        public readonly FeeBox Jzs = new FeeBox();
        public readonly FeeBox Bgdbsf = new FeeBox();
        public readonly FeeBox Jzxsf = new FeeBox();
        public readonly FeeBox Jxjzzsqcss = new FeeBox();
        public readonly FeeBox Js = new FeeBox();
        public readonly FeeBox Ccb = new FeeBox();
        public readonly FeeBox Cba = new FeeBox();
        public readonly FeeBox Qt = new FeeBox();
        public readonly FeeBox Sj1 = new FeeBox();
        public readonly FeeBox BzXs = new FeeBox();
        public readonly FeeBox Js1 = new FeeBox();
        public readonly FeeBox Bkfh = new FeeBox();
        public readonly FeeBox Fsds = new FeeBox();
        public readonly FeeBox Jllblzjf = new FeeBox();
        public readonly FeeBox Fg = new FeeBox();
        public readonly FeeBox Gjnh = new FeeBox();
        public readonly FeeBox Glsj1 = new FeeBox();
        public readonly FeeBox Gljbf1 = new FeeBox();
        public readonly FeeBox Slsj = new FeeBox();
        public readonly FeeBox Zzgtxgfy = new FeeBox();
        public readonly FeeBox Jcj = new FeeBox();
        public readonly FeeBox Jitc = new FeeBox();
        public readonly FeeBox Jibc = new FeeBox();
        public readonly FeeBox Jiba = new FeeBox();
        public readonly FeeBox Glsj3 = new FeeBox();
        public readonly FeeBox Gljbf3 = new FeeBox();
        public readonly FeeBox Qt1 = new FeeBox();
        public readonly FeeBox Qt2 = new FeeBox();
        public readonly FeeBox Jcsj = new FeeBox();
        public readonly FeeBox Dj = new FeeBox();
        public readonly FeeBox Yd = new FeeBox();
        public readonly FeeBox Yt = new FeeBox();
        public readonly FeeBox Jt = new FeeBox();
        public readonly FeeBox Jd = new FeeBox();
        public readonly FeeBox Jdy10p = new FeeBox();
        public readonly FeeBox Jde35 = new FeeBox();
        public readonly FeeBox Tz = new FeeBox();
        public readonly TextBox Dw = new TextBox();
        public readonly TextBox Xmmc = new TextBox();
        public readonly TextBox Gck = new TextBox();
        public readonly TextBox Zck = new TextBox();
        public readonly FeeBox Gzl = new FeeBox();
        public readonly FeeBox Gs = new FeeBox();
        public readonly FeeBox Sl1 = new FeeBox();
        public readonly FeeBox Bz = new FeeBox();
        public readonly FeeBox Gcl1 = new FeeBox();
        public readonly FeeBox Sl2 = new FeeBox();
        public readonly FeeBox Gcl2 = new FeeBox();
        public readonly FeeBox Zl = new FeeBox();
        public readonly FeeBox St = new FeeBox();
        public readonly FeeBox Gcltgbfy = new FeeBox();
        public readonly TextBox Bwldm = new TextBox();
        public readonly FeeBox Je = new FeeBox();
        public readonly TextBox Ghds = new TextBox();
        public readonly TextBox Sdds = new TextBox();
        public readonly FeeBox Fbtgbfy = new FeeBox();
        public readonly FeeBox Glsj = new FeeBox();
        public readonly TextBox Jsqx = new TextBox();
        public readonly FeeBox Zhdgy = new FeeBox();
        public readonly FeeBox Dljzgcrj = new FeeBox();
        public readonly FeeBox Sgqj = new FeeBox();
        public readonly FeeBox Jsqxfw = new FeeBox();
        public readonly TextBox Jsqxxzkssj = new TextBox();
        public readonly TextBox Jsqxxzjssj = new TextBox();
        public readonly TextBox Bsqxxzkssj = new TextBox();
        public readonly TextBox Bsqxxzjssj = new TextBox();
        public readonly FeeBox SdpdgyLjcwzj = new FeeBox();
        public readonly FeeBox Zl1 = new FeeBox();
        public readonly FeeBox Vlfjjrj = new FeeBox();
        public readonly TextBox Bhzhdgyxzkssj = new TextBox();
        public readonly TextBox Bhzhdgyxzjssj = new TextBox();
        public readonly FeeBox Vfhbgz = new FeeBox();
        public readonly FeeBox Dzxxlhkz = new FeeBox();
        public readonly FeeBox Dljzgcsgj = new FeeBox();
        public readonly FeeBox Blldhj1 = new FeeBox();
        public readonly FeeBox Bvfh11 = new FeeBox();
        public readonly TextBox Gys = new TextBox();
        public readonly TextBox Gzl_Is_Jjcx_Bz = new TextBox();
        public readonly FeeBox Zl2 = new FeeBox();
        public readonly TextBox Sgrw = new TextBox();
        public readonly FeeBox Tlzzj = new FeeBox();
        public readonly FeeBox Jcj1 = new FeeBox();
        public readonly FeeBox Bkfhjcj = new FeeBox();
        public readonly FeeBox Bgfysj = new FeeBox();
        public readonly FeeBox Bfjcj = new FeeBox();
        public readonly FeeBox Gcsl = new FeeBox();
        public readonly FeeBox Sjkw = new FeeBox();
        public readonly FeeBox Zl3 = new FeeBox();
        public readonly FeeBox Gclwzlx = new FeeBox();
        public readonly FeeBox Qtf1 = new FeeBox();
        public readonly FeeBox S = new FeeBox();
        public readonly FeeBox Jsj1 = new FeeBox();
        public readonly FeeBox Yjf1 = new FeeBox();
        public readonly FeeBox Gcsjj = new FeeBox();
        public readonly FeeBox Jfss = new FeeBox();
        public readonly FeeBox Tms = new FeeBox();
        public readonly FeeBox Tjglj = new FeeBox();
        public readonly FeeBox Yxqgcsl = new FeeBox();
        public readonly FeeBox Sjkw2 = new FeeBox();
        public readonly FeeBox Slzb = new FeeBox();
        public readonly FeeBox Slml = new FeeBox();
        public readonly TextBox Tamc = new TextBox();
        public readonly TextBox Bzgzzd = new TextBox();
        public readonly FeeBox Zcddzj = new FeeBox();
        public readonly FeeBox Cj = new FeeBox();
        public readonly FeeBox Scc = new FeeBox();
        public readonly FeeBox Pgkd = new FeeBox();
        public readonly FeeBox Ydsgj = new FeeBox();
        public readonly FeeBox Y = new FeeBox();
        public readonly FeeBox Z = new FeeBox();
        public readonly FeeBox X = new FeeBox();

        public FltzModify_Hun()
        {
            Title = "分类调整";
            Width = 900;
            Height = 600;
            WrapPanel panel = new WrapPanel();
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Control box = f.GetValue(this) as Control;
                if (box == null) continue;
                box.Width = 120;
                StackPanel item = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(4) };
                item.Children.Add(new TextBlock { Text = f.Name, Width = 90 });
                item.Children.Add(box);
                panel.Children.Add(item);
            }
            Content = new ScrollViewer { Content = panel };
        }
    }
}
