/*
 * Stores save and backup settings: local and cloud paths, the backup switch, interval and minimum
 * count, and the auto-save switch and interval. It also exposes a BackUpEve event. Callers
 * subscribe handlers, and code outside this class calls OnBackUp to run them, since nothing here
 * invokes it.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 技经保存设置
    /// </summary>
    public partial class UserEvdebex_Save:ModelBase
    {
        #region model
        private string _path;
        private string _cloudpath;
        private bool _isBackup;
        private int _BackupTime;
        private int _BackupNum;
        private bool _isSave;
        private int _SaveTime;

        public string SavePath//保存地址
        {
            set { _path = value; }
            get { return _path; }
        }

        public string CloudPath//云端保存地址
        {
            set { _cloudpath = value; }
            get { return _cloudpath; }
        }

        public bool IsBackup//是否设置备份
        {
            set { _isBackup = value; }
            get { return _isBackup; }
        }

        public int BackupTime//备份时间设置
        {
            set { _BackupTime = value; }
            get { return _BackupTime; }
        }

        public int BackupNum//最小备份份数
        {
            set { _BackupNum = value; }
            get { return _BackupNum; }
        }

        public bool IsSave//是否设置自动保存
        {
            set { _isSave = value; }
            get { return _isSave; }
        }

        public int SaveTime//自动保存时间，单位分钟
        {
            set { _SaveTime = value; }
            get { return _SaveTime; }
        }
        #endregion//model

        #region EventSystem
        /// <summary>
        /// Backing delegate for BackUpEve. The explicit accessors keep subscriptions here so
        /// OnBackUp can invoke the combined delegate directly.
        /// </summary>
        private BackUpEvent _onBackUp;
        public event BackUpEvent BackUpEve
        {
            add { this._onBackUp += value; }
            remove { this._onBackUp -= value; }
        }
        public void OnBackUp()
        {
            // With no subscribers the delegate is null, so this check makes the call a no-op
            // instead of a NullReferenceException.
            if (this._onBackUp != null)
            {
                this._onBackUp();
            }
        }


        #endregion
    }
}
