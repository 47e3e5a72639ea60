/*
 * Pairs an attachment's string payload with its AttachInfo metadata through get/set pairs; both
 * fields start null and are stored as given.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	/// <summary>
	/// 附件信息
	/// </summary>
	public class AttachListObject
	{
	  /// <summary>
	  /// Kept as a string; nothing here encodes or decodes it.
	  /// </summary>
	  private string attachstream;
	  private AttachInfo attachInfo;


	  public string getAttachstream()
	  {
		return attachstream;
	  }

	  public void setAttachstream(string attachstream)
	  {
		this.attachstream = attachstream;
	  }

	  public AttachInfo getAttachInfo()
	  {
		return attachInfo;
	  }

	  public void setAttachInfo(AttachInfo attachInfo)
	  {
		this.attachInfo = attachInfo;
	  }
	}
}
