/*
 * Supplies the concrete creation hooks that aComposeFactory calls: CreateObject and
 * CreateObject_Jssh answer requests for a FactoryEnum view or view model, and
 * CreateApplicationData builds application-level objects keyed by EnumApplication.
 */
using System.Windows;
using View;
using Interface;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;

using Model;
using ViewModel;
using Jssh;
using Print;

namespace Alvorio.Factory
{
    public class ComposeFactory_Standard : aComposeFactory
    {

        #region [外部接口]
        protected override IMvvmData CreateObject(FactoryEnum fe, object[] args = null)
        {
            IComposeMvvmData o = null;
            if (o != null)
            {
                o.jsshTag = jsshTag;
                o.IsUseViewFlag = true;
                o.SwitchControlEnum(fe);
                o.SetDataComplement(new Interface.ComposeFactory.DataComplement() { complementdata = args });
                o.IsUseViewFlag = false;
            }
            return o;
        }

        /// <summary>
        /// GetViewVmModel calls this hook when its level2 argument is 1, but passes only fe and
        /// args, so level2 here keeps its default of 0.
        /// </summary>
        protected override IMvvmData CreateObject_Jssh(FactoryEnum fe, object[] args = null, int level2 = 0)
        {
            IComposeMvvmData o = null;
            if (o != null)
            {
                o.jsshTag = jsshTag;
                o.IsUseViewFlag = true;
                o.SwitchControlEnum(fe);
                o.SetDataComplement(new Interface.ComposeFactory.DataComplement() { complementdata = args });
                o.IsUseViewFlag = false;
            }
            return o;
        }
        #endregion
        

        /// <summary>
        /// Gives a new MainWindowViewModel for that value and null for any other;
        /// GetApplicationData keeps only non-null results, so the view model is created once while
        /// other values reach this method again on each request.
        /// </summary>
        protected override object CreateApplicationData(EnumApplication ae, object[] args = null)
        {
            switch (ae)
            {
                case EnumApplication.MainWindowViewModel:
                    return new MainWindowViewModel();
                default:
                    return null;
            }
        }
    }
}
