// Own code written for the build: the quota (定额) line of a cloud pricing scheme, the element of
// CloudData_Zj_Fa.Items (no part holds it). The built callers only keep lists of it; no member is read yet.
namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public class CloudData_Zj_De
    {
    }
}
