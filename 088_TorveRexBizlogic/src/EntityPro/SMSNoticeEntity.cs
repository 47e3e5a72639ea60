/*
 * Holds the values for one planned notice, namely a receiving phone, a user, BiaoDuanName and
 * BiaoDuanNo, a send time and an end date, each as a plain pass-through property.
 */
using System;


namespace TorveRex.Bizlogic.EntityPro
{
    public class SMSNoticeEntity
    {
        private int _MsgType;
        private string _UserGuid;
        private string _BiaoDuanName;
        private string _BiaoDuanNo;
        /// <summary>
        /// PlanSendTime is a string while EndDate is a DateTime, so the send time is never parsed
        /// or checked here.
        /// </summary>
        private string _PlanSendTime;
        private string _ReceivePhone;
        private DateTime _EndDate;

        public int MsgType { get => _MsgType; set => _MsgType = value; }
        public string UserGuid { get => _UserGuid; set => _UserGuid = value; }
        public string BiaoDuanName { get => _BiaoDuanName; set => _BiaoDuanName = value; }
        public string BiaoDuanNo { get => _BiaoDuanNo; set => _BiaoDuanNo = value; }
        public string PlanSendTime { get => _PlanSendTime; set => _PlanSendTime = value; }
        public string ReceivePhone { get => _ReceivePhone; set => _ReceivePhone = value; }
        public DateTime EndDate { get => _EndDate; set => _EndDate = value; }
    }
}
