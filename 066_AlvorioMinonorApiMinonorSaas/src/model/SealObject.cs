/*
 * Holds three private strings, person_seal, seal and sign, each behind a get and set method pair.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	/// <summary>
	/// With no public properties, ObjectUtil.ObjectToMap returns an empty map for it.
	/// </summary>
	public class SealObject
	{
		private string  person_seal;
		private string  seal;
		private string  sign;
			
		public string getPerson_seal()
		{
			return person_seal;
		}
		
		public void setPerson_seal(string person_seal)
		{
			this.person_seal = person_seal;
		}
		
		public string  getSeal()
		{
			return seal;
		}
		
		public void setSeal(string seal)
		{
			this.seal = seal;
		}
		
		public string getSign()
		{
			return sign;
		}
		
		public void setSign(string sign)
		{
			this.sign = sign;
		}
	}
}
