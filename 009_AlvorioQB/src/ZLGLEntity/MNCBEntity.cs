/*
 * Groups six string values, Tbdw, Tbzj, Xmjl, Bzj, Gq and Zlyq, each a plain get/set over its own
 * field with no checks. All six start null and the empty constructor sets none, so callers must
 * fill every value they later read. Nothing here parses or formats them.
 */
namespace Alvorio.QB.ZLGLEntity
{
    public class MNCBEntity
    {
        private string _Tbdw;
        private string _Tbzj;
        private string _Xmjl;
        private string _Bzj;
        private string _Gq;
        private string _Zlyq;

        public string Tbdw
        {
            get { return _Tbdw; }
            set { _Tbdw = value; }
        }

        public string Tbzj
        {
            get { return _Tbzj; }
            set { _Tbzj = value; }
        }

        public string Xmjl
        {
            get { return _Xmjl; }
            set { _Xmjl = value; }
        }

        public string Bzj
        {
            get { return _Bzj; }
            set { _Bzj = value; }
        }

        public string Gq
        {
            get { return _Gq; }
            set { _Gq = value; }
        }

        public string Zlyq
        {
            get { return _Zlyq; }
            set { _Zlyq = value; }
        }

        #region ====方法====

        #region ----构造函数----
        public MNCBEntity()
        {
        }
        #endregion
        #endregion
    }
}
