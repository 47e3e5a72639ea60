using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace TorveRex.UI.FenreVik.Webreference
{
	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void CheckBaoMingZhiZiCompletedEventHandler(object sender, CheckBaoMingZhiZiCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetAllQyInfo2CompletedEventHandler(object sender, GetAllQyInfo2CompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetAllQyInfo3CompletedEventHandler(object sender, GetAllQyInfo3CompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetAllQyInfo6CompletedEventHandler(object sender, GetAllQyInfo6CompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetAllQyInfoByBiaoShuDogNumCompletedEventHandler(object sender, GetAllQyInfoByBiaoShuDogNumCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetAllQyInfoCompletedEventHandler(object sender, GetAllQyInfoCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetBiaoDuanInfoByAreaCompletedEventHandler(object sender, GetBiaoDuanInfoByAreaCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetBiaoDuanInfoCompletedEventHandler(object sender, GetBiaoDuanInfoCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetBiaoDuanListByDogNumCompletedEventHandler(object sender, GetBiaoDuanListByDogNumCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetBiaoDuanListCompletedEventHandler(object sender, GetBiaoDuanListCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetHyScanFileOnServerBySingleBass64CompletedEventHandler(object sender, GetHyScanFileOnServerBySingleBass64CompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetHyScanFileOnServerBySingleCompletedEventHandler(object sender, GetHyScanFileOnServerBySingleCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetHyScanFileOnServerCompletedEventHandler(object sender, GetHyScanFileOnServerCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetHyScanFileStepsByteCompletedEventHandler(object sender, GetHyScanFileStepsByteCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetPBBFCompletedEventHandler(object sender, GetPBBFCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetServerTimeCompletedEventHandler(object sender, GetServerTimeCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetSysDateCompletedEventHandler(object sender, GetSysDateCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetTBBMExternInfoCompletedEventHandler(object sender, GetTBBMExternInfoCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetUserInfoCompletedEventHandler(object sender, GetUserInfoCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetUserTypeListCompletedEventHandler(object sender, GetUserTypeListCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetXiaQuListForBankCompletedEventHandler(object sender, GetXiaQuListForBankCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetZhengTypeCompletedEventHandler(object sender, GetZhengTypeCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void HyScanFileDownFinishCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
}
