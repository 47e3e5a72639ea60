// Join: the checks call MessageObject.Helpers.SysHelper, which is this program's own
// IPCCheckServer.Bizlogic.SysUtils (same members: GetFileVersion, GetOfficeVersion, InstallProcess,
// IsOfficePatch, IsRegedAccdb, IsRegistered, IsServiceStart, IsSoapSDK, IsWordSaveAsPdf).
global using SysHelper = IPCCheckServer.Bizlogic.SysUtils;
