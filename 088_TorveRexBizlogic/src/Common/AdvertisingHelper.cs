/*
 * Carries two references, a frmHomeBase and a TBContext, that callers assign through plain get/set
 * properties. LoadAdvertisingInfo is an empty virtual hook that does nothing unless a subclass
 * overrides it.
 */
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common.BaseForm;
using System.Web;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// 广告位帮助类
    /// </summary>
    public class AdvertisingHelper
    {
        private frmHomeBase _frmHomeBase;
        public frmHomeBase frmHomeBase
        {
            get
            {
                return _frmHomeBase;
            }

            set
            {
                _frmHomeBase = value;
            }
        }

        private TBContext _TBContext;
        public TBContext TBContext
        {
            get
            {
                return _TBContext;
            }

            set
            {
                _TBContext = value;
            }
        }

        //加载广告信息
        public virtual void LoadAdvertisingInfo()
        {
            
        }
    }
}
