/*
 * Describes a file tree and two sets of PDF signing data, all as mutable holders with no logic.
 * The tree has three node types that share the same five string fields. A folder holds children1
 * of the second type, which holds children2 of the third type, and the third type holds children3
 * of its own type, so depth past the third level is bounded only by the data. H5SmartSignInfo
 * carries a PDF string, a signed-state string and a list of nested signDetail entries, while
 * H5SmartSignPosInfo pairs a PDF path with a list of positions of the imported request type. Every
 * list is null until assigned.
 */
using SelveMex.selvemex.bean.req;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 文件树
    /// </summary>
    public class SmartPdfTreeFolder
    {
        private string id_;
        private string name_;
        private string url_;
        /// <summary>
        /// sign and type are free strings at every node level; no set of values is enforced.
        /// </summary>
        private string sign_;
        private string type_;
        /// <summary>
        /// children1 holds only the second node type, so a folder cannot hold another folder
        /// directly.
        /// </summary>
        private List<SmartPdfTreeFileChild> children1_;

        public string id
        {
            get { return id_; }
            set { id_ = value; }
        }
        public string name
        {
            get { return name_; }
            set { name_ = value; }
        }
        public string url
        {
            get { return url_; }
            set { url_ = value; }
        }
        public string sign
        {
            get { return sign_; }
            set { sign_ = value; }
        }
        public string type
        {
            get { return type_; }
            set { type_ = value; }
        }
        public List<SmartPdfTreeFileChild> children1
        {
            get { return children1_; }
            set { children1_ = value; }
        }
    }

    public class SmartPdfTreeFileChild
    {
        private string id_;
        private string name_;
        private string url_;
        private string sign_;
        private string type_;
        /// <summary>
        /// children2 holds the third node type, which is the only one that can nest in itself.
        /// </summary>
        private List<SmartPdfTreeFileChild2> children2_;

        public string id
        {
            get { return id_; }
            set { id_ = value; }
        }
        public string name
        {
            get { return name_; }
            set { name_ = value; }
        }
        public string url
        {
            get { return url_; }
            set { url_ = value; }
        }
        public string sign
        {
            get { return sign_; }
            set { sign_ = value; }
        }
        public string type
        {
            get { return type_; }
            set { type_ = value; }
        }
        public List<SmartPdfTreeFileChild2> children2
        {
            get { return children2_; }
            set { children2_ = value; }
        }
    }

    public class SmartPdfTreeFileChild2
    {
        private string id_;
        private string name_;
        private string url_;
        private string sign_;
        private string type_;
        /// <summary>
        /// children3 is typed with its own class, making this the recursive level; code that walks
        /// it has to recurse or keep a stack, and the list at any level may be null.
        /// </summary>
        private List<SmartPdfTreeFileChild2> children3_;

        public string id
        {
            get { return id_; }
            set { id_ = value; }
        }
        public string name
        {
            get { return name_; }
            set { name_ = value; }
        }
        public string url
        {
            get { return url_; }
            set { url_ = value; }
        }
        public string sign
        {
            get { return sign_; }
            set { sign_ = value; }
        }
        public string type
        {
            get { return type_; }
            set { type_ = value; }
        }
        public List<SmartPdfTreeFileChild2> children3
        {
            get { return children3_; }
            set { children3_ = value; }
        }
    }
    
    /// <summary>
    /// 获取H5在线打印签章相关数据--信息获取(盖章)
    /// </summary>
    public class H5SmartSignInfo
    {
        private string pdf_;
        /// <summary>
        /// IsSigned is a string, so the signed state is whatever text a caller stores; nothing here
        /// maps it to a bool.
        /// </summary>
        private string IsSigned_;
        private List<signDetail> signs_;

        /// <summary>
        /// pdf地址
        /// </summary>
        public string pdf
        {
            get { return pdf_; }
            set { pdf_ = value; }
        }
        /// <summary>
        /// 签章状态
        /// </summary>
        public string IsSigned
        {
            get { return IsSigned_; }
            set { IsSigned_ = value; }
        }
        /// <summary>
        /// 签章列表
        /// </summary>
        public List<signDetail> signs
        {
            get { return signs_; }
            set { signs_ = value; }
        }

        /// <summary>
        /// 签章详情
        /// </summary>
        public class signDetail
        {
            /// <summary>
            /// signDetail is nested, so outside code names it H5SmartSignInfo.signDetail; its three
            /// strings are stored as given.
            /// </summary>
            private string sealtype_;
            private string keyword_;
            private string img_;

            /// <summary>
            /// 签章类型
            /// </summary>
            public string sealtype {
                get { return sealtype_; }
                set { sealtype_ = value; }
            }
            /// <summary>
            /// 签章关键字
            /// </summary>
            public string keyword
            {
                get { return keyword_; }
                set { keyword_ = value; }
            }
            /// <summary>
            /// 签章图片
            /// </summary>
            public string img
            {
                get { return img_; }
                set { img_ = value; }
            }
        }
    }

    /// <summary>
    /// 获取H5在线打印签章相关数据--签章坐标
    /// </summary>
    public class H5SmartSignPosInfo
    {
        private string pdfPath_;
        /// <summary>
        /// pos uses the same Position type as BatchSignInfoWithPos.position, so entries can move
        /// between the two without conversion.
        /// </summary>
        private List<MultiPageWithUnfxiedPosSignReq.Position> pos_;

        /// <summary>
        /// pdf地址
        /// </summary>
        public string pdfPath
        {
            get { return pdfPath_; }
            set { pdfPath_ = value; }
        }

        /// <summary>
        /// 签章坐标
        /// </summary>
        public List<MultiPageWithUnfxiedPosSignReq.Position> pos
        {
            get { return pos_; }
            set { pos_ = value; }
        }
    }
}
