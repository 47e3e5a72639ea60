/*
 * Holds a name and a contain string through get/set pairs; setContain takes System.String, which
 * is the same type as string.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	public class Contain
	{
	  private string name;
	  private string contain;

	  public string getName()
	  {
		return name;
	  }

	  public void setName(string name)
	  {
		this.name = name;
	  }

	  public string getContain()
	  {
		return contain;
	  }

	  public void setContain(String contain)
	  {
		this.contain = contain;
	  }
	}
}
