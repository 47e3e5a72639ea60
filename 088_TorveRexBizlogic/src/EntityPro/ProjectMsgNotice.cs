/*
 * Describes one message notice tied to a user and a project, with timestamps and a read flag,
 * stored as plain properties over private fields with no logic.
 */
using System;


namespace TorveRex.Bizlogic.EntityPro
{
    public class ProjectMsgNotice
    {
        private string _rowguid;
        private DateTime _adddate;
        private DateTime _noticedate;
        /// <summary>
        /// DateTime is not nullable, so a notice whose read time was never set holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _readdate;
        private string _userguid;
        private string _projectguid;
        private string _msgtype;
        private string _msgcontent;
        /// <summary>
        /// Defaults to 0, and the setter accepts any int, so no range is enforced.
        /// </summary>
        private int _isread;

        public string RowGuid { get => _rowguid; set => _rowguid = value; }
        public DateTime AddDate { get => _adddate; set => _adddate = value; }
        public DateTime NoticeDate { get => _noticedate; set => _noticedate = value; }
        public DateTime ReadDate { get => _readdate; set => _readdate = value; }
        public string UserGuid { get => _userguid; set => _userguid = value; }
        public string ProjectGuid { get => _projectguid; set => _projectguid = value; }
        public string MsgType { get => _msgtype; set => _msgtype = value; }
        public string MsgContent { get => _msgcontent; set => _msgcontent = value; }
        public int IsRead { get => _isread; set => _isread = value; }
    }
}
