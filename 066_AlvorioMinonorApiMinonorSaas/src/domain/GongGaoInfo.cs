/*
 * Holds one announcement record: a guid, title, publish date, a separate originaldate string and
 * an area code, each behind a get/set pair with no checks.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	/// <summary>
	/// 公告信息
	/// </summary>
	public class GongGaoInfo
	{
	  private string gonggaoguid;
	  private string gonggaotitle;
	  /// <summary>
	  /// DateTime is a value type, so an unset publicdate reads as DateTime.MinValue, not null.
	  /// </summary>
	  private DateTime publicdate;
	  /// <summary>
	  /// Kept as a string beside the typed publicdate; nothing here parses one into the other or
	  /// keeps the two in step.
	  /// </summary>
	  private string originaldate;
	  private string areacode;


	  public string getGonggaoguid()
	  {
		return gonggaoguid;
	  }

	  public void setGonggaoguid(string gonggaoguid)
	  {
		this.gonggaoguid = gonggaoguid;
	  }


	  public string getGonggaotitle()
	  {
		return gonggaotitle;
	  }

	  public void setGonggaotitle(string gonggaotitle)
	  {
		this.gonggaotitle = gonggaotitle;
	  }


	  public DateTime getPublicdate()
	  {
		return publicdate;
	  }

	  public void setPublicdate(DateTime publicdate)
	  {
		this.publicdate = publicdate;
	  }


	  public string getOriginaldate()
	  {
		return originaldate;
	  }

	  public void setOriginaldate(string originaldate)
	  {
		this.originaldate = originaldate;
	  }


	  public string getAreacode()
	  {
		return areacode;
	  }

	  public void setAreacode(string areacode)
	  {
		this.areacode = areacode;
	  }
	}
}
