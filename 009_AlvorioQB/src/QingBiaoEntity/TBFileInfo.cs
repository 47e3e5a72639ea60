/*
 * Describes one bid document: its file name, file type and path, and whether it needs a seal.
 * Every field is a plain string, including the seal flag, which is compared as text rather than as
 * a number or bool.
 */
using Alvorio.QB.QingBiaoCommon;
using Newtonsoft.Json;
using Alvorio.QB.QingBiaoService;

namespace Alvorio.QB.QingBiaoEntity
{
    public class TBFileInfo
    {
        /// <summary>
        /// 标书文件名
        /// </summary>
        private string _BiaoShuFileName;
        public string BiaoShuFileName
        {
            get { return _BiaoShuFileName; }
            set { _BiaoShuFileName = value; }
        }


        /// <summary>
        /// 标书文件类型
        /// </summary>
        private string _BiaoShuFileLx;
        public string BiaoShuFileLx
        {
            get { return _BiaoShuFileLx; }
            set { _BiaoShuFileLx = value; }
        }

        /// <summary>
        ///  标书文件路径 
        /// </summary>
        private string _BiaoShuFilePath;
        public string BiaoShuFilePath
        {
            get { return _BiaoShuFilePath; }
            set { _BiaoShuFilePath = value; }
        }


        /// <summary>
        /// 是否需要签章  1是  0否
        /// </summary>
        private string _isNeedQianZhang;
        /// <summary>
        /// The value is the text "1" or "0", not a bool, so any check must compare strings.
        /// </summary>
        public string IsNeedQianZhang
        {
            get { return _isNeedQianZhang; }
            set { _isNeedQianZhang = value; }
        }



    }
}
