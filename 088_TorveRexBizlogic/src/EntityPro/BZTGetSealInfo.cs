/*
 * Models a request keyed by dognum and a response carrying a list of Seal records. The request is
 * a head (platformcode, timestamp, token) plus a params block, and the response is a status (code,
 * text, timestamp) plus a custom block that holds the seals. Every type only stores values: each
 * property reads and writes one private field with no checks. So every reference stays null and
 * every number stays zero until a caller sets it. Nothing here sends or parses data; the nesting
 * of the classes follows the nesting of the data.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 网报通-根据加密锁获取最新的印章
    /// </summary>
    public class BZTGetSealInfo
    {
        /// <summary>
        /// The outer class has no fields, so an instance of it holds nothing; the nested request
        /// and response types are reached through the class name instead.
        /// </summary>
        public BZTGetSealInfo() { }

        /// <summary>
        /// 根据加密锁获取最新的印章-请求体
        /// </summary>
        public class BZTGetSealInfoRequest
        {
            /// <summary>
            /// 请求头
            /// </summary>
            private Head head_;
            /// <summary>
            /// Returns whatever was last assigned; a new request has a null head, so reading
            /// head.platformcode on it throws until a Head is set.
            /// </summary>
            public Head head
            {
                get { return head_; }
                set { head_ = value; }
            }
            /// <summary>
            /// 入参
            /// </summary>
            private Params params_;
            /// <summary>
            /// The @ prefix lets the C# keyword params serve as the property name; it is not part
            /// of the name, which by reflection is plain params.
            /// </summary>
            public Params @params
            {
                get { return params_; }
                set { params_ = value; }
            }

            /// <summary>
            /// 请求头
            /// </summary>
            public class Head
            {
                private string platformcode_;
                /// <summary>
                /// timestamp is a long here but a string in the response Status, so a value cannot
                /// be copied between the two without a conversion.
                /// </summary>
                private long timestamp_;
                private string token_;

                /// <summary>
                /// 平台Code
                /// </summary>
                public string platformcode
                {
                    get { return platformcode_; }
                    set { platformcode_ = value; }
                }
                /// <summary>
                /// 时间戳
                /// </summary>
                public long timestamp
                {
                    get { return timestamp_; }
                    set { timestamp_ = value; }
                }
                /// <summary>
                /// 验证token
                /// </summary>
                public string token
                {
                    get { return token_; }
                    set { token_ = value; }
                }
            }

            /// <summary>
            /// 入参
            /// </summary>
            public class Params
            {
                private string dognum_;

                /// <summary>
                /// 加密锁
                /// </summary>
                public string dognum
                {
                    get { return dognum_; }
                    set { dognum_ = value; }
                }
            }
        }

        /// <summary>
        /// 根据加密锁获取最新的印章-返回体
        /// </summary>
        public class BZTGetSealInfoResponse
        {
            private Status status_;
            private Custom custom_;

            /// <summary>
            /// 请求状态
            /// </summary>
            public Status status
            {
                get { return status_; }
                set { status_ = value; }
            }

            /// <summary>
            /// 自定义输出
            /// </summary>
            public Custom custom
            {
                get { return custom_; }
                set { custom_ = value; }
            }

            /// <summary>
            /// 请求状态
            /// </summary>
            public class Status
            {
                /// <summary>
                /// code is an int, so an unset status reads as 0, the same as a status whose code
                /// was set to 0.
                /// </summary>
                private int code_;
                private string text_;
                private string timestamp_;

                /// <summary>
                /// 返回结果码
                /// </summary>
                public int code
                {
                    get { return code_; }
                    set { code_ = value; }
                }
                /// <summary>
                /// 返回文本说明
                /// </summary>
                public string text
                {
                    get { return text_; }
                    set { text_ = value; }
                }
                /// <summary>
                /// 时间戳
                /// </summary>
                public string timestamp
                {
                    get { return timestamp_; }
                    set { timestamp_ = value; }
                }
            }

            /// <summary>
            /// 自定义输出
            /// </summary>
            public class Custom
            {
                /// <summary>
                /// seals is null until assigned, not an empty list, so code that walks it has to
                /// check for null first.
                /// </summary>
                private List<Seal> seals_;
                public List<Seal> seals
                {
                    get { return seals_; }
                    set { seals_ = value; }
                }
            }

            /// <summary>
            /// Seal sits beside Status and Custom inside the response class rather than inside
            /// Custom, so outside code names it BZTGetSealInfo.BZTGetSealInfoResponse.Seal.
            /// </summary>
            public class Seal
            {
                /// <summary>
                /// sealguid
                /// </summary>
                private string sealguid_;

                /// <summary>
                /// 印章类型
                /// </summary>
                private string sealtype_;

                /// <summary>
                /// 印章名称
                /// </summary>
                private string sealname_;

                /// <summary>
                /// 印章电子数据
                /// </summary>
                private string sealdata_;

                /// <summary>
                /// 印章图片基础64编码
                /// </summary>
                private string sealimg_;

                /// <summary>
                /// 印章防伪码图片路径
                /// </summary>
                private object code_img_;

                /// <summary>
                /// sealguid
                /// </summary>
                public string sealguid
                {
                    get { return sealguid_; }
                    set { sealguid_ = value; }
                }

                /// <summary>
                /// 印章类型
                /// </summary>
                public string sealtype
                {
                    get { return sealtype_; }
                    set { sealtype_ = value; }
                }

                /// <summary>
                /// 印章名称
                /// </summary>
                public string sealname
                {
                    get { return sealname_; }
                    set { sealname_ = value; }
                }

                /// <summary>
                /// 印章电子数据
                /// </summary>
                public string sealdata
                {
                    get { return sealdata_; }
                    set { sealdata_ = value; }
                }

                /// <summary>
                /// 印章图片基础64编码
                /// </summary>
                public string sealimg
                {
                    get { return sealimg_; }
                    set { sealimg_ = value; }
                }

                /// <summary>
                /// 印章防伪码图片路径
                /// </summary>
                public object code_img
                {
                    // code_img is typed object, so it accepts any value and returns it with no
                    // cast or check; a caller needs its own cast to use it as a string or any
                    // other type.
                    get { return code_img_; }
                    set { code_img_ = value; }
                }
            }
        }
    }
}
