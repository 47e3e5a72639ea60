/*
 * Names update modes; values are implicit, so Self is zero.
 */
namespace SoftUpdateService.Models
{
	public enum UpdateMode
	{
		Self,
		Normal,
		Background,
		DownloadFull,
		Repair,
		Register,
		Independence,
		DetectUpdates,
		WaitingUpdate
	}
}
