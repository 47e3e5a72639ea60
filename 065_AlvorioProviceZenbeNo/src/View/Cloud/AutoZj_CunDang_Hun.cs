/*
 * Subclass of AutoZj_CunDang whose IsJjff override returns true for every EnumJJFF value, whatever
 * argument it receives.
 */
using Alvorio.WPF.ZaoJia.Common.Config;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Jssh;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.Const;
using Alvorio.WPF.ZaoJia.View.Cloud;
using System.Windows;

namespace Alvorio.Provice.ZenbeNo.View.Cloud
{
  public class AutoZj_CunDang_Hun : AutoZj_CunDang
  {
    public override bool IsJjff(EnumJJFF jjff)
  {
    return true;
  }
  }
}
