/*
 * Three boolean options that each start as true, so a new instance has every flag set until a
 * caller clears one. Unlike its neighbours, it does not derive from ModelBase.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class UserEvdebex_DiFangQd
    {
        private bool _quCaldeMexHL = true;
        private bool _chkGcl =true;
        private bool _chkHanLiang = true;

        public bool RegionCaldemexHighLevel
        {
            get { return this._quCaldeMexHL; }
            set { this._quCaldeMexHL = value; }
        }
        public bool EnableGclCheck
        {
            get { return this._chkGcl; }
            set { this._chkGcl = value; }
        }
        public bool ChkHanLiang
        {
            get { return this._chkHanLiang; }
            set { this._chkHanLiang = value; }
        }
    }
}
