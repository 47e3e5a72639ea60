/*
 * A change-notifying model that links a record id to a unit detail item, together with a share
 * ratio, a link flag, a calculation method and that method's display text. Every setter except
 * Summary's does nothing when the value is unchanged; otherwise it stores the value between
 * ModelBase's TriggerChanging and TriggerChanged calls. Setting CalcMethod also derives JsfsShow
 * from Config.JsfsValues.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Attached;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Ribbon;
using Microsoft.Win32;
using Alvorio.WPF.ZaoJia;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    /// <summary>
    /// 工程主定额和借用工料
    /// </summary>
    public class PrimaryCostRecord: ModelBase
    {
          /// <summary>
        /// 主键ID
        /// </summary>
        private int _DeId;
        /// <summary>
        /// zhujb表ID
        /// </summary>
        public  int DeId
        {
            get { return this._DeId; }
            set { if ((this._DeId != value))
                { this.TriggerChanging("DeId"); this._DeId = value; this.TriggerChanged("DeId"); } }
        }
        /// <summary>
        /// 定额单位工料
        /// </summary>
        private ZaoJia_De_Dwgj _DetailItem;
        /// <summary>
        /// 定额单位工料
        /// </summary>
        public ZaoJia_De_Dwgj DetailItem
        {
            get { return this._DetailItem; }
            set { if ((this._DetailItem != value))
                { this.TriggerChanging("DetailItem"); this._DetailItem = value; this.TriggerChanged("DetailItem"); } }
        }

        /// <summary>
        /// Decimal equality ignores scale, so replacing 1.0 with 1.00 counts as no change and
        /// raises nothing.
        /// </summary>
        private decimal _ShareRatio;
        public decimal ShareRatio
        {
            get { return this._ShareRatio; }
            set { if ((this._ShareRatio != value))
                { this.TriggerChanging("ShareRatio"); this._ShareRatio = value; this.TriggerChanged("ShareRatio"); } }
        }
        /// <summary>
        /// New instances start out linked.
        /// </summary>
        private bool _IsLinked=true;
        public bool IsLinked
        {
            get { return this._IsLinked; }
            set { if ((this._IsLinked != value))
                { this.TriggerChanging("IsLinked"); this._IsLinked = value; this.TriggerChanged("IsLinked"); } }
        }
        private int _CalcMethod;
        /// <summary>
        /// 计算依据，1直接变量，2代码表达式，0默认
        /// </summary>
        public int CalcMethod
        {
            get { return this._CalcMethod; }
            set { if ((this._CalcMethod != value))
                { this.TriggerChanging("CalcMethod"); this._CalcMethod = value;
                    // For example, 0 gives an empty JsfsShow, 1 gives JsfsValues[0].Key and 2
                    // gives JsfsValues[1].Key. JsfsShow's own notifications fire between
                    // CalcMethod's Changing and Changed.
                    if (value - 1 < 0) this.JsfsShow = "";
                    else
                    this.JsfsShow = Alvorio.WPF.ZaoJia.Common.Config.JsfsValues[value - 1].Key; this.TriggerChanged("CalcMethod"); } }
        }

        private string _JsfsShow;
        public string JsfsShow
        {
            get { return this._JsfsShow; }
            set
            {
                if ((this._JsfsShow != value))
                {
                    this.TriggerChanging("JsfsShow"); this._JsfsShow = value; this.TriggerChanged("JsfsShow");
                }
            }
        }
        /// <summary>
        /// Summary is a plain auto-property, so changing it raises no notification.
        /// </summary>
        public ZaoJia_GC_Zhys Summary { get; set; }
    }
}
