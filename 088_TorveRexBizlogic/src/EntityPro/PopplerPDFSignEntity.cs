/*
 * Data shapes for a PDF signing workflow, all nested inside PopplerPDFSignEntity. The
 * lowercase-named classes describe a viewer tree of documents, seal images, keyword and coordinate
 * hints for placing seals, and the signed results. The later classes carry CA seal details, a
 * converted PDF with the seal counts it needs, and the placement of one seal image. Some types
 * reuse others: EpPdfPreSignData holds lists of EpPdfPosition and EpPdfKeyWord, and
 * EpPdfSignCompleteInfoNew groups EpPdfSignCompleteInfo results with the chosen seals. No class
 * checks its values or creates its lists, so every list property stays null until a caller assigns
 * one.
 */
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// The outer class holds no data of its own; its nested types are reached as
    /// PopplerPDFSignEntity.EpPdfViewerClass and so on.
    /// </summary>
    public class PopplerPDFSignEntity
    {
        public PopplerPDFSignEntity()
        {
        }
        /// <summary>
        /// 前端固定格式
        /// </summary>
        public class EpPdfViewerClass
        {
            private string _name;
            public string name { get { return _name; } set { _name = value; } }

            private string _url;
            public string url { get{ return _url; } set{ _url = value; } }

            /// <summary>
            /// The status is free text; no set of allowed values is enforced here.
            /// </summary>
            private string _signstatus;
            public string signstatus { get { return _signstatus; } set { _signstatus = value; } }

            /// <summary>
            /// Null and an empty list can both occur, since nothing assigns a default, so code
            /// walking the tree has to handle both.
            /// </summary>
            private List<EpPdfViewerClassChild> _children;
            public List<EpPdfViewerClassChild> children { get { return _children; } set { _children = value; } }

            public EpPdfViewerClass()
            {
            }

            /// <summary>
            /// The child node has the same four members as the root but is a separate type, so a
            /// root node cannot go into a children list. Its own children list refers back to this
            /// type, allowing nesting to any depth with no check against cycles.
            /// </summary>
            public class EpPdfViewerClassChild
            {
                private string _name;
                public string name { get { return _name; } set { _name = value; } }

                private string _url;
                public string url { get{ return _url; } set{ _url = value; } }

                private string _signstatus;
                public string signstatus { get { return _signstatus; } set { _signstatus = value; } }

                private List<EpPdfViewerClassChild> _children;
                public List<EpPdfViewerClassChild> children { get { return _children; } set { _children = value; } }

                public EpPdfViewerClassChild()
                {
                }
            }
        }
        /// <summary>
        /// pdf签章info图片拼接 
        /// </summary>
        public class EpPdfSealInfoList
        {
            /// <summary>
            /// Pairs of seal type and seal image; nothing here keeps sealtype values unique within
            /// the list.
            /// </summary>
            private List<EpPdfSealInfo> _sealinfo;
            public List<EpPdfSealInfo> sealinfo { get { return _sealinfo; } set { _sealinfo = value; } }

            public EpPdfSealInfoList()
            {
            }
            public class EpPdfSealInfo
            {
                private string _sealtype;
                public string sealtype { get { return _sealtype; } set { _sealtype = value; } }

                private string _sealimg;
                public string sealimg { get { return _sealimg; } set { _sealimg = value; } }

                public EpPdfSealInfo()
                {
                }
            }
        }
        public class EpPdfKeyWordList
        {
            /// <summary>
            /// Each entry ties a seal type to a keyword; EpPdfPreSignData.keywords reuses the same
            /// entry type.
            /// </summary>
            private List<EpPdfKeyWord> _keywordsign;
            public List<EpPdfKeyWord> keywordsign { get { return _keywordsign; } set { _keywordsign = value; } }

            public EpPdfKeyWordList()
            {
            }
            public class EpPdfKeyWord
            {
                private string _sealtype;
                public string sealtype { get { return _sealtype; } set { _sealtype = value; } }

                private string _keyword;
                public string keyword { get { return _keyword; } set { _keyword = value; } }

                public EpPdfKeyWord()
                {
                }
            }
        }
        public class EpPdfDefaultPosition
        {
            /// <summary>
            /// One default coordinate pair per entry, keyed by seal type; duplicate seal types are
            /// not rejected.
            /// </summary>
            private List<EpPdfPosition> _defaultSign;
            public List<EpPdfPosition> defaultSign { get { return _defaultSign; } set { _defaultSign = value; } }

            public EpPdfDefaultPosition()
            {
            }
            public class EpPdfPosition
            {
                private string _sealtype;
                public string sealtype { get { return _sealtype; } set { _sealtype = value; } }

                /// <summary>
                /// The coordinates are strings here, unlike the float x and y of Position, so they
                /// must be converted to numbers before use, and that conversion fails on empty or
                /// non-numeric text.
                /// </summary>
                private string _x;
                public string x { get { return _x; } set { _x = value; } }

                private string _y;
                public string y { get { return _y; } set { _y = value; } }

                public EpPdfPosition()
                {
                }
            }
        }
        public class EpPdfPreSignData
        {
            /// <summary>
            /// Coordinate-based and keyword-based placements travel together; either list may be
            /// null or empty.
            /// </summary>
            private List<EpPdfDefaultPosition.EpPdfPosition> _positions;
            public List<EpPdfDefaultPosition.EpPdfPosition> positions { get { return _positions; } set { _positions = value; } }

            private List<EpPdfKeyWordList.EpPdfKeyWord> _keywords;
            public List<EpPdfKeyWordList.EpPdfKeyWord> keywords { get { return _keywords; } set { _keywords = value; } }

            /// <summary>
            /// The mode is a plain string and its values are not checked here.
            /// </summary>
            private string _keysignmode;
            public string keysignmode { get { return _keysignmode; } set { _keysignmode = value; } }

            public EpPdfPreSignData()
            {
            }
        }
        public class EpPdfSignCompleteInfo
        {
            private string _pdf;
            public string pdf { get { return _pdf; } set { _pdf = value; } }

            /// <summary>
            /// The signs list carries one entry per placed seal for the document held in pdf.
            /// </summary>
            private List<PdfSignInfo> _signs;
            public List<PdfSignInfo> signs { get { return _signs; } set { _signs = value; } }

            public EpPdfSignCompleteInfo()
            {
            }



            public class PdfSignInfo
            {
                /// <summary>
                /// This is an int rather than a bool; which values count as landscape is up to the
                /// code that reads it.
                /// </summary>
                private int _islandscape;
                public int islandscape { get { return _islandscape; } set { _islandscape = value; } }

                /// <summary>
                /// No range check is made, and whether pages count from 0 or 1 is not fixed by this
                /// class.
                /// </summary>
                private int _page;
                public int page { get { return _page; } set { _page = value; } }

                /// <summary>
                /// The position is a single string, unlike the separate float coordinates in
                /// Position.
                /// </summary>
                private string _pos;
                public string pos { get { return _pos; } set { _pos = value; } }

                private string _seal;
                public string seal { get { return _seal; } set { _seal = value; } }

                public PdfSignInfo()
                {
                }
            }
        }
        public class EpPdfSignSelectSeal
        {
            /// <summary>
            /// The index is kept as a string, not a number.
            /// </summary>
            private string _index;
            public string index { get { return _index; } set { _index = value; } }

            private string _sealtype;
            public string sealtype { get { return _sealtype; } set { _sealtype = value; } }

            public EpPdfSignSelectSeal()
            {
            }
        }
        public class EpPdfSignCompleteInfoNew
        {
            /// <summary>
            /// The two lists are independent; nothing links an entry in selectseals to one in
            /// signsarray or keeps their lengths equal.
            /// </summary>
            private List<EpPdfSignSelectSeal> _selectseals;
            public List<EpPdfSignSelectSeal> selectseals { get { return _selectseals; } set { _selectseals = value; } }

            private List<EpPdfSignCompleteInfo> _signsarray;
            public List<EpPdfSignCompleteInfo> signsarray { get { return _signsarray; } set { _signsarray = value; } }

            public EpPdfSignCompleteInfoNew()
            {
            }
        }
        /// <summary>
        /// CA印章信息
        /// </summary>
        public class CASealInfo
        {
            /// <summary>
            /// Unlike the other classes this one uses auto-properties, and every member is a
            /// string, including the time and size values, which must be parsed before numeric or
            /// time use.
            /// </summary>
            public string index { get; set; }//序号
            public string sealname { get; set; }//印章名称
            public string sealimg { get; set; }//印章图片
            public string sealtype { get; set; }//印章类型
            public string sealdata { get; set; }//印章数据(印章证书信息) 
            public string sealguid { get; set; }//印章GUID（印章唯一标识）
            public string encrypttype { get; set; }//密码机类型（AlvorioKeyUKey.dll）
            public string signcert { get; set; }//签章证书(Base64格式公钥) 
            public string dealimgtype { get; set; }//类型(0：原图,1：图片金额),签过多少章，用于签骑缝章）
            public string sealtime { get; set; }//印章时间
            public string certname { get; set; }//证书名称
            /// <summary>
            /// Height and width are strings here but floats in Position, so they need converting
            /// when a Position is built from this data.
            /// </summary>
            public string sealPicH { get; set; }//印章长度
            public string sealPicW { get; set; }//印章宽度
        }
        /// <summary>
        /// pdf转换后的文档和它的目录
        /// </summary>
        public class PDFAndCatalog
        {
            private string _filePath;
            /// <summary>
            /// PDF挡板地址
            /// </summary>
            public string filePath { get { return _filePath; } set { _filePath = value; } }

            private string _FileCatalog;
            /// <summary>
            /// PDF目录
            /// </summary>
            public string FileCatalog { get { return _FileCatalog; } set { _FileCatalog = value; } }

            private string _FileCatalogName;
            /// <summary>
            /// 目录名称。这里是为了后续版本准备的
            /// </summary>
            public string FileCatalogName { get { return _FileCatalogName; } set { _FileCatalogName = value; } }

            /// <summary>
            /// Defaults to false when not set.
            /// </summary>
            private bool _IsTech;
            /// <summary>
            /// 是否是技术章需要加盖的项目
            /// </summary>
            public bool IsTech { get { return _IsTech; } set { _IsTech = value; } }

            private string _RealName;
            /// <summary>
            /// pdf的资料名称
            /// </summary>
            public string RealName { get { return _RealName; } set { _RealName = value; } }

            /// <summary>
            /// These counts default to 0, and nothing here stops negative values.
            /// </summary>
            private int _DWNum;
            /// <summary>
            /// pdf需要单位签章数量
            /// </summary>
            public int DWNum { get { return _DWNum; } set { _DWNum = value; } }

            private int _FRNum;
            /// <summary>
            /// pdf法人章的数量
            /// </summary>
            public int FRNum { get { return _FRNum; } set { _FRNum = value; } }

            private int _FRSignNum;
            /// <summary>
            /// pdf法人代表签章数量
            /// </summary>
            public int FRSignNum { get { return _FRSignNum; } set { _FRSignNum = value; } }

            private string _SignStatus;
            /// <summary>
            /// 签章状态
            /// </summary>
            public string SignStatus { get { return _SignStatus; } set { _SignStatus = value; } }

            /// <summary>
            /// The property only stores what a caller sets; nothing in this class derives it from
            /// another member.
            /// </summary>
            private bool _IsNeedQianZhang;
            /// <summary>
            /// 是否需要骑章。这里面需要判断骑章的对象如果是空的话，则就说明不需要骑章
            /// </summary>
            public bool IsNeedQianZhang { get { return _IsNeedQianZhang; } set { _IsNeedQianZhang = value; } }
        }
        /// <summary>
        /// 签章信息
        /// </summary>
        public class Position
        {
            private int _page;
            private float _x;
            private float _y;
            private string _signimg;
            private float _imgwidth;
            private float _imgheight;
            /// <summary>
            /// Nullable, so an unset value (null) can be told apart from an explicit false.
            /// </summary>
            private bool? _scale;
            private string _FunctionName;
            /// <summary>
            /// Nothing checks that StartPageNo is at most EndPageNo or that page lies inside that
            /// range.
            /// </summary>
            private int _StartPageNo;
            private int _EndPageNo;
            /// <summary>
            /// 指定签的页
            /// </summary>
            public int page { get { return _page; } set { _page = value; } }
            /// <summary>
            /// 章相当于页面的横坐标
            /// </summary>
            public float x { get { return _x; } set { _x = value; } }
            /// <summary>
            /// 章相当于页面的纵坐标
            /// </summary>
            public float y { get { return _y; } set { _y = value; } }
            /// <summary>
            /// 签章的base64
            /// </summary>
            public string signimg { get { return _signimg; } set { _signimg = value; } }
            /// <summary>
            /// 章宽
            /// </summary>
            public float imgwidth { get { return _imgwidth; } set { _imgwidth = value; } }
            /// <summary>
            /// 章高
            /// </summary>
            public float imgheight { get { return _imgheight; } set { _imgheight = value; } }
            /// <summary>
            /// 这个参数暂时没有用
            /// </summary>
            public bool? scale { get { return _scale; } set { _scale = value; } }
            /// <summary>
            /// 盖骑缝章的功能名称
            /// </summary>
            public string FunctionName { get { return _FunctionName; } set { _FunctionName = value; } }
            /// <summary>
            /// 开始页数
            /// </summary>
            public int StartPageNo { get { return _StartPageNo; } set { _StartPageNo = value; } }
            /// <summary>
            /// 结束页数
            /// </summary>
            public int EndPageNo { get { return _EndPageNo; } set { _EndPageNo = value; } }

            /// <summary>
            /// Sets every member except scale, which stays null. For example, Position(3, 120f,
            /// 80f, img, 42f, 42f, null, 1, 5) gives page 3, a 42 by 42 seal at 120,80, and pages 1
            /// to 5.
            /// </summary>
            public Position(int page, float x, float y, string signimg, float imgwidth, float imgheight, string functionName, int startPageNo, int endPageNo)
            {
                this.page = page;
                this.x = x;
                this.y = y;
                this.signimg = signimg;
                this.imgwidth = imgwidth;
                this.imgheight = imgheight;
                this.FunctionName = functionName;
                this.StartPageNo = startPageNo;
                this.EndPageNo = endPageNo;
            }
            /// <summary>
            /// Leaves the numbers at 0, the strings null and scale null, so an object initializer
            /// or a serializer can fill members one at a time.
            /// </summary>
            public Position()
            {
            }
        }

        public class SealsImage_Index
        {
            /// <summary>
            /// The index is a string, matching CASealInfo.index and EpPdfSignSelectSeal.index
            /// rather than an integer.
            /// </summary>
            private string _Index;
            /// <summary>
            /// 索引
            /// </summary>
            public string Index { get { return _Index; } set { _Index = value; } }

            private string _SealImage;
            /// <summary>
            /// 印章图片
            /// </summary>
            public string SealImage { get { return _SealImage; } set { _SealImage = value; } }

            /// <summary>
            /// Because the content differs by case, consumers cannot assume JSON, and nothing on
            /// this object records which case applies.
            /// </summary>
            private string _SealData;
            /// <summary>
            /// 印章(如果是客户端部分三级CA的情况下，传包含有印章图片的印章Data；其他CA情况下，直接传json格式的印章基本信息)
            /// </summary>
            public string SealData { get { return _SealData; } set { _SealData = value; } }
        }
    }
}
