/*
 * Holds a unit's name and unified social credit code as plain strings behind get/set pairs;
 * neither is checked for format or length, and both start null.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	/// <summary>
	/// 企业基本信息
	/// </summary>

	public class TBFileCheckApplyExtInfo
	{

	  private string danweiname;
	  private string unifiedsocialcreditcode;


	  public string getDanweiname()
	  {
		return danweiname;
	  }

	  public void setDanweiname(string danweiname)
	  {
		this.danweiname = danweiname;
	  }
	  public string getUnifiedsocialcreditcode()
	  {
		return unifiedsocialcreditcode;
	  }

	  public void setUnifiedsocialcreditcode(string unifiedsocialcreditcode)
	  {
		this.unifiedsocialcreditcode = unifiedsocialcreditcode;
	  }
	}
}
