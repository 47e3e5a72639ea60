/*
 * Declares updater steps: detect updates, fetch a package, install it, close and restart.
 */
using SoftUpdateService.Models;

namespace SoftUpdateService.Contracts
{
	public interface ISoftUpdate
	{
		UpConfig UpConfig { get; set; }

		bool NeedUpdate();

		bool CheckPackageDownloaded();

		bool DownloadPackage();

		void CloseApp();

		bool InstallUpdate();

		void RestartApp();
	}
}
