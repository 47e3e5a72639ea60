/*
 * Records one check result for an attachment: unit guid, attachment code and guid, result text,
 * the checking user's name and guid, a check date, and two status strings. It is plain storage
 * with no logic; AttachInfo points to one of these through its checkResult field.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class OCRCheckResult
    {
        private string danWeiGuid;
        /// <summary>
        /// attachCode and attachGuid repeat fields of AttachInfo; nothing links the copies, so code
        /// that changes one must update both.
        /// </summary>
        private string attachCode;
        private string attachGuid;
        /// <summary>
        /// checkResult is a string here, while AttachInfo's checkResult field holds this whole
        /// object; the two share a name only.
        /// </summary>
        private string checkResult;
        private string checkUserName;
        private string checkUserGuid;
        /// <summary>
        /// Being a DateTime, checkDate reads as DateTime.MinValue until set, never null.
        /// </summary>
        private DateTime checkDate;
        /// <summary>
        /// checkStatus and finalCheckStatus are independent strings; no rule here ties the final
        /// status to the first or limits either to a set of values.
        /// </summary>
        private string checkStatus;
        private string finalCheckStatus;
        public string getDanWeiGuid()
        {
            return danWeiGuid;
        }

        public void setDanWeiGuid(string danWeiGuid)
        {
            this.danWeiGuid = danWeiGuid;
        }

        public string getAttachCode()
        {
            return attachCode;
        }

        public void setAttachCode(string attachCode)
        {
            this.attachCode = attachCode;
        }

        public string getAttachGuid()
        {
            return attachGuid;
        }

        public void setAttachGuid(string attachGuid)
        {
            this.attachGuid = attachGuid;
        }

        public string getCheckResult()
        {
            return checkResult;
        }

        public void setCheckResult(string checkResult)
        {
            this.checkResult = checkResult;
        }

        public string getCheckUserName()
        {
            return checkUserName;
        }

        public void setCheckUserName(string checkUserName)
        {
            this.checkUserName = checkUserName;
        }

        public string getCheckUserGuid()
        {
            return checkUserGuid;
        }

        public void setCheckUserGuid(string checkUserGuid)
        {
            this.checkUserGuid = checkUserGuid;
        }

        public DateTime getCheckDate()
        {
            return checkDate;
        }

        public void setCheckDate(DateTime checkDate)
        {
            this.checkDate = checkDate;
        }

        public string getCheckStatus()
        {
            return checkStatus;
        }

        public void setCheckStatus(string checkStatus)
        {
            this.checkStatus = checkStatus;
        }

        public string getFinalCheckStatus()
        {
            return finalCheckStatus;
        }

        public void setFinalCheckStatus(string finalCheckStatus)
        {
            this.finalCheckStatus = finalCheckStatus;
        }
    }
}
