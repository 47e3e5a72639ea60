/*
 * Records one recipient entry for a project, with phone, display name, BiaoDuanNo and an IsDel
 * flag with its DelDate, all as plain pass-through properties.
 */
using System;


namespace TorveRex.Bizlogic.EntityPro
{
    public class ProjectNoticePlan
    {
        private string _rowguid;
        private DateTime _adddate;
        /// <summary>
        /// An entry whose DelDate was never set keeps DateTime.MinValue here, since DateTime cannot
        /// be null.
        /// </summary>
        private DateTime _deldate;
        private string _adduserguid;
        private string _projectguid;
        private string _phone;
        private string _displayname;
        private string _biaoduanno;
        private int _isdel;
        /// <summary>
        /// The only nullable number in the class, so an unset Xh reads as null and can be told
        /// apart from 0, unlike IsDel, which starts at 0.
        /// </summary>
        private int? _xh;

        public string RowGuid { get => _rowguid; set => _rowguid = value; }
        public DateTime AddDate { get => _adddate; set => _adddate = value; }
        public DateTime DelDate { get => _deldate; set => _deldate = value; }
        public string AddUserGuid { get => _adduserguid; set => _adduserguid = value; }
        public string ProjectGuid { get => _projectguid; set => _projectguid = value; }
        public string Phone { get => _phone; set => _phone = value; }
        public string DisplayName { get => _displayname; set => _displayname = value; }
        public string BiaoDuanNo { get => _biaoduanno; set => _biaoduanno = value; }
        public int IsDel { get => _isdel; set => _isdel = value; }
        public int? Xh { get => _xh; set => _xh = value; }
    }
}
