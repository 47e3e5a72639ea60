/*
 * Groups a list of FileInfo entries under a danweiname string. The list reference is stored and
 * returned as is, so callers share one list, and it reads null until setFileinfos is called.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	public class DanWeiInfo
	{
	  private string danweiname;
	  private List<FileInfo> fileinfos;

	  public string getDanweiname()
	  {
		return danweiname;
	  }

	  public void setDanweiname(string danweiname)
	  {
		this.danweiname = danweiname;
	  }

	  public List<FileInfo> getFileinfos()
	  {
		return fileinfos;
	  }

	  public void setFileinfos(List<FileInfo> fileinfos)
	  {
		this.fileinfos = fileinfos;
	  }
	}
}
