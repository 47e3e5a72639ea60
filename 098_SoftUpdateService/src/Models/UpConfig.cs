namespace SoftUpdateService.Models
{
	/// <summary>
	/// The update settings an ISoftUpdate implementation works from; the contract names it and reads no member of it.
	/// </summary>
	public class UpConfig
	{
	}
}
