/*
 * Holds the state of a window that receives control-price files into tender sections: bindable
 * lists of sections, a selected section, and entry points the view calls. ReceiveZbkzjXml hands
 * the selected tender section and the stored XML element to AcceptQd, which then calls DispatchQd.
 * Dispose releases the selection and the section list through the property setters, so change
 * notifications reach bound views.
 */
using Alvorio.Provice.ZenbeNo.Common;
using Alvorio.Provice.ZenbeNo.IServices.ZtbFile;
using Alvorio.Provice.ZenbeNo.IServices.Ztb;
using Alvorio.Provice.ZenbeNo.InstanceClasses;
using Alvorio.Provice.ZenbeNo.Model;
using Alvorio.Provice.ZenbeNo.Ribbon.Ztb.View;
using Alvorio.Provice.ZenbeNo.Services.ZtbFile;
using Alvorio.Provice.ZenbeNo.Services.Ztb;
using Alvorio.Provice.ZenbeNo.View.CompareKzj;
using Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Common.Exchange;
using Alvorio.WPF.ZaoJia.Common.Helper;
using Alvorio.WPF.ZaoJia.Common.Services;
using Alvorio.WPF.ZaoJia.Core.Interface.ZaoJia_Gen;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Interface.Auth;
using Alvorio.WPF.ZaoJia.Interface.Gen;
using Alvorio.WPF.ZaoJia.Interface.Interactions;
using Alvorio.WPF.ZaoJia.Interface.MultiThread;
using Alvorio.WPF.ZaoJia.Interface.ObjectTimestamp;
using Alvorio.WPF.ZaoJia.Interface.Services;
using Alvorio.WPF.ZaoJia.Interface.Shell;
using Alvorio.WPF.ZaoJia.Interface.ViewControl;
using Alvorio.WPF.ZaoJia.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml;

namespace Alvorio.Provice.ZenbeNo.ViewModel.CompareKzj
{
   public class ReceiveKzjViewModel: Alvorio.WPF.ZaoJia.Model.ModelBase, IDisposable
   {
      public ReceiveKzjViewModel(decimal dblKzjjd1, decimal dblKzjjd2, ObservableCollection<QdCSInfo> _lstQD, ObservableCollection<QdCSInfo> _lstCS)
      {

      }

      /// <summary>
      /// These are public and settable with no logic of their own; nothing else in this class reads
      /// or writes them, so callers own their contents.
      /// </summary>
      public XmProject_Data xmData { get; set; }
      public ObservableCollection<QdCSInfo> lstQD { get; set; }
      public ObservableCollection<QdCSInfo> lstCS { get; set; }



      private ObservableCollection<ZtbFile_Hun> _LstGcZb;
      /// <summary>
      /// The setter replaces the whole collection and notifies bindings; edits inside the
      /// collection reach bindings through ObservableCollection's own events instead.
      /// </summary>
      public ObservableCollection<ZtbFile_Hun> LstGcZb
      {
         get { return _LstGcZb; }
         set
         {
            _LstGcZb = value;
            NotifyPropertyChanged(() => LstGcZb);
         }
      }

      /// <summary>
      /// 投标标段
      /// </summary>
      private ObservableCollection<CoreGcItem> _LstGcTb;
      public ObservableCollection<CoreGcItem> LstGcTb
      {
         get { return _LstGcTb; }
         set
         {
            _LstGcTb = value;
            NotifyPropertyChanged(() => LstGcTb);
         }
      }
      private CoreGcItem _SelGcTb;
      /// <summary>
      /// This is the target unit project when ReceiveZbkzjXml runs, so it should be chosen before
      /// that call; Dispose resets it to null.
      /// </summary>
      public CoreGcItem SelGcTb
      {
         get { return _SelGcTb; }
         set
         {
            _SelGcTb = value; NotifyPropertyChanged(() => SelGcTb);
         }
      }

      private ObservableCollection<CoreGcItem> _LstSelZB { get; set; }
      public ObservableCollection<CoreGcItem> LstSelZB
      {
         get { return _LstSelZB; }
         set
         {
            _LstSelZB = value;
            NotifyPropertyChanged(() => LstSelZB);
         }
      }
      public void SelZbkzjFiles(Window view)
      {
         
      }

      /// <summary>
      /// 解密控制价文件，得到Xml数据
      /// </summary>
      /// <param name="file">控制价文件</param>
      /// <returns></returns>
      public string GetXml(string file)
      {
         return null;
      }
      //点击“关闭”，直接关闭窗口
      public void CloseView()
      {
         
      }

      /// <summary>
      /// 接收控制文件
      /// </summary>
      public void ReceiveZbkzjXml()
      {
         // The field xml is passed as the control-file node; if it has not been assigned, AcceptQd
         // receives null.
         AcceptQd(SelGcTb, xml);
         
      }
      /// <summary>
      /// ReceiveZbkzjXml reads this as the control file's unit-project node, the counterpart of
      /// SelGcTb on the tender side.
      /// </summary>
      XmlElement xml;
      //进行清单的派别
      void DispatchQd()
      {
      }

      /// <summary>
      /// 接收清单
      /// </summary>
      /// <param name="xmlChild">控制文件中工程（单位工程）节点</param>
      /// <param name="dwgc">投标文件中工程（单位工程）节点</param>
      public void AcceptQd(CoreGcItem dwgc, XmlElement xmlChild)
      {
         //进行派别
         DispatchQd();
      }

      public void AcceptQd_20(ZaoJia_Property dwgc, XmlElement xmlChild)
      {
      }
      void ResetQdSfzl(string ids)
      {
      }
      void CollectChildIds(string id)
      {
      }
      /// <summary>
      /// 回收子系统ID
      /// </summary>
      /// <param name="gc"></param>
      void RecycleSubsystemId(ZaoJia_Property gc)
      {
      }
      public void Dispose()
      {
         if (SelGcTb != null)
         {
            SelGcTb = null;
         }
         // An empty list is left as it is; only a list with at least one item is cleared and then
         // set to null.
         if (LstGcZb != null && LstGcZb.Count > 0)
         {
            // Clearing first raises a reset on the collection so that views bound to it empty out;
            // the null assignment then notifies that the property itself changed.
            LstGcZb.Clear();
            LstGcZb = null;
         }


      }


   }
}
