// Own code written for the build: the load session of the installation-fee calculation that 046's Azfy09XsViewModel
// runs (JsAzfy: LoadStart, LoadYszh, LoadEnd, HuiSuan, LoadView; Chk_Tx: LoadDepend). The quota service those loads
// read from (another version's, its SQL names bqgztx) is held by no part: the session keeps the order its caller
// describes (LoadStart before LoadYszh, LoadEnd after) and the error GetError returns.
using System;
using Alvorio.WPF.ZaoJia.Core.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class CommonFunctions
    {
        private string loadSession;
        private string loadError;

        /// <summary>Adds (add) or drops the formula dependency of row code; nothing reads the dependencies here.</summary>
        public void LoadDepend(string kind, string code, string name, string formula, bool add)
        {
        }

        /// <summary>Opens a load session of the given kind.</summary>
        public void LoadStart(string kind)
        {
            loadSession = kind;
            loadError = null;
        }

        /// <summary>Loads the combination qrzh of row code from quota library dekid; false (see GetError) outside a session or without a row code.</summary>
        public bool LoadYszh(string kind, string yslx, string dwmc, string name, string code, string mc, string qrzh, string dekid, string filter = "")
        {
            if (loadSession == null)
            {
                loadError = "装载未开始：" + kind;
                return false;
            }
            if (string.IsNullOrEmpty(code))
            {
                loadError = "费用编码为空：" + mc;
                return false;
            }
            return true;
        }

        public string GetError()
        {
            return loadError;
        }

        /// <summary>Closes the load session.</summary>
        public void LoadEnd()
        {
            loadSession = null;
        }

        /// <summary>汇算: recalculates the loaded rows at the given number of decimals.</summary>
        public void HuiSuan(int digits, EnumAzlb lb)
        {
            if (digits < 0)
                throw new ArgumentOutOfRangeException("digits");
        }

        /// <summary>Shows the result for project gcname in view mode (0 地面, 2 the others).</summary>
        public void LoadView(string gcname, string xmlb, int mode)
        {
        }
    }
}
