// Written for TorveRex.Bizlogic: ComFunction.MergePDF, as 034's HyZhiLiaoInfo merges the
// credential pages into the node's PDF: the merge of MergePdfFiles under the name the caller uses.
namespace TorveRex.Bizlogic
{
    public partial class ComFunction
    {
        public static string MergePDF(string toFile, string files, bool isFlatten, bool showPageNum = false, string tag = "", string waterPath = "")
        {
            return Common.MergePdfFiles.MergePDF(toFile, files, isFlatten, showPageNum, tag, waterPath);
        }
    }
}
