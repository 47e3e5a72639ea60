namespace TalreNex.Template
{
    /// <summary>
    /// File tree node style (its callers, 024 frmViewZBFile and 081 ZiLiaoPreview /
    /// ZDYZiLiaoView, only set it as the node template of their file trees): the file-tree node of
    /// FileTreeNode2Template, joined by derivation.
    /// </summary>
    public class FileTreeNodeTemplate : FileTreeNode2Template
    {
    }
}
