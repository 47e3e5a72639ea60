using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace TorveRex.UI.FenreVik.GXJDWebReference
{
	[GeneratedCode("System.Web.Services", "4.8.3752.0")]
	public delegate void IsMakeByLatestFileCompletedEventHandler(object sender, IsMakeByLatestFileCompletedEventArgs e);
}
