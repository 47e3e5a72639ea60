/*
 * Holds a stream string and a no string through get/set pairs; DanWeiInfo keeps a list of these.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	public class FileInfo
	{
	  private string stream;
	  private string no;

	  public string getStream()
	  {
		return stream;
	  }

	  public void setStream(string stream)
	  {
		this.stream = stream;
	  }

	  public string getNo()
	  {
		return no;
	  }

	  public void setNo(string no)
	  {
		this.no = no;
	  }
	}
}
