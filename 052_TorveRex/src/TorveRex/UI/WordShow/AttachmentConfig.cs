/*
 * Holds a file filter string and an integer file size as public fields.
 */
using System.Windows.Forms;


namespace TorveRex.UI.WordShow
{
    /// <summary>
    /// 属性设置类：
    /// </summary>
    public class AttachmentConfig
    {
        public string FileFilter;
        public int FileSize;

        /// <summary>
        /// Sets nothing, so FileFilter starts null and FileSize zero.
        /// </summary>
        public AttachmentConfig()
        {

        }
    }
}
