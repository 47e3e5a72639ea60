/*
 * Holds one attachment's guid, code and OCR check result as plain fields behind get/set pairs;
 * setters store values as given, with no validation, so any field may be null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	/// <summary>
	/// 附件信息
	/// </summary>
	public class AttachInfo
	{
	  private string attachGuid;
	  private string attachCode;
	  /// <summary>
	  /// The OCRCheckResult has its own attachGuid and attachCode fields; nothing here keeps them
	  /// equal to this object's.
	  /// </summary>
	  private OCRCheckResult checkResult;


	  public string getAttachGuid()
	  {
		return attachGuid;
	  }

	  public void setAttachGuid(string attachGuid)
	  {
		this.attachGuid = attachGuid;
	  }


	  public string getAttachCode()
	  {
		return attachCode;
	  }

	  public void setAttachCode(string attachCode)
	  {
		this.attachCode = attachCode;
	  }

	  public OCRCheckResult getCheckResult()
	  {
		return checkResult;
	  }

	  public void setCheckResult(OCRCheckResult checkResult)
	  {
		this.checkResult = checkResult;
	  }
	}
}
