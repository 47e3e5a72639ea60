using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace TorveRex.UI.FenreVik.JavaWebreference
{
	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetAllQyInfo6CompletedEventHandler(object sender, GetAllQyInfo6CompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetAllQyInfoByBiaoShuDogNumCompletedEventHandler(object sender, GetAllQyInfoByBiaoShuDogNumCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetBiaoDuanListByDogNumCompletedEventHandler(object sender, GetBiaoDuanListByDogNumCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetHyScanFileOnServerCompletedEventHandler(object sender, GetHyScanFileOnServerCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetHyScanFileStepsByteCompletedEventHandler(object sender, GetHyScanFileStepsByteCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetSysDateCompletedEventHandler(object sender, GetSysDateCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void GetUserTypeListCompletedEventHandler(object sender, GetUserTypeListCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void HyScanFileDownFinishCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void IsMakeByLatestFileCompletedEventHandler(object sender, IsMakeByLatestFileCompletedEventArgs e);
}
