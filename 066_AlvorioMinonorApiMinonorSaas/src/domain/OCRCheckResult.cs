/*
 * Records the outcome of checking one attachment: which unit and attachment it concerns, the
 * result text, who checked it and when, and two status strings. All fields are plain storage
 * behind get/set pairs, with no validation or conversion between them.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	public class OCRCheckResult
	{
	  /// <summary>
	  /// Held as a string, not a Guid, so no format is enforced.
	  /// </summary>
	  private string danWeiGuid;
	  private string attachCode;
	  private string attachGuid;
	  /// <summary>
	  /// A plain string here, whereas AttachInfo's checkResult field holds a whole OCRCheckResult.
	  /// </summary>
	  private string checkResult;
	  private string checkUserName;
	  private string checkUserGuid;
	  /// <summary>
	  /// Value type: an unset checkDate reads as DateTime.MinValue rather than null.
	  /// </summary>
	  private DateTime checkDate;
	  /// <summary>
	  /// checkStatus and finalCheckStatus are independent strings; nothing here derives one from
	  /// the other.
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
