/*
 * Plain data holders describing a product, with no logic beyond get and set. ProductInfo carries
 * identity and category strings, a nested ProductSPInfo, a list of ProductPicJson pictures and a
 * string-to-object map. Reference members start as null and the picture flag as false until
 * assigned. ProductSpecificJson has exactly the same three members as ProductPicJson, while
 * ProductInfo's specificJson is typed as a dictionary rather than as that class.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// Holds two separate category pairs, cid/cname and c_id/c_name, each backed by its own field.
    /// Setting one pair leaves the other unchanged, so readers must know which pair was filled.
    /// </summary>
    public class ProductInfo
    {
        private string _productguid;
        private string _productname;

        private string _cid;
        private string _cname;

        private string _c_id;
        private string _c_name;

        private string _model;

        private string _brandname;

        private ProductSPInfo _spInfo;
        private List<ProductPicJson> _picJson;

        /// <summary>
        /// Values are typed as object, so each entry must be cast or type-checked before use.
        /// Reading a missing key through the indexer throws KeyNotFoundException, while TryGetValue
        /// returns false.
        /// </summary>
        private Dictionary<string, object> _specificJson;

        public string productguid
        {
            get { return _productguid; }
            set { this._productguid = value; }
        }

        public string productname
        {
            get { return _productname; }
            set { this._productname = value; }
        }

        public string c_id
        {
            get { return _c_id; }
            set { this._c_id = value; }
        }

        public string c_name
        {
            get { return _c_name; }
            set { this._c_name = value; }
        }

        public string cid
        {
            get { return _cid; }
            set { this._cid = value; }
        }

        public string cname
        {
            get { return _cname; }
            set { this._cname = value; }
        }

        public string model
        {
            get { return _model; }
            set { this._model = value; }
        }

        public string brandname
        {
            get { return _brandname; }
            set { this._brandname = value; }
        }

        public ProductSPInfo spInfo
        {
            get { return _spInfo; }
            set { this._spInfo = value; }
        }

        public List<ProductPicJson> picJson
        {
            get { return _picJson; }
            set { this._picJson = value; }
        }

        public Dictionary<string, object> specificJson
        {
            get { return _specificJson; }
            set { this._specificJson = value; }
        }
    }



    /// <summary>
    /// A second product description that repeats brandname, productname, c_id and model from
    /// ProductInfo and adds upc, audit status, sale unit and introduction. Nothing here keeps the
    /// repeated values in step with the outer object.
    /// </summary>
    public class ProductSPInfo
    {
        private string _upc;
        private string _auditstatus;
        private string _brandname;
        private string _productname;
        private string _c_id;
        private string _model;
        private string _saleunit;
        private string _introduction;
        public string upc
        {
            get { return _upc; }
            set { this._upc = value; }
        }
        public string auditstatus
        {
            get { return _auditstatus; }
            set { this._auditstatus = value; }
        }
        public string brandname
        {
            get { return _brandname; }
            set { this._brandname = value; }
        }
        public string productname
        {
            get { return _productname; }
            set { this._productname = value; }
        }
        public string c_id
        {
            get { return _c_id; }
            set { this._c_id = value; }
        }
        public string model
        {
            get { return _model; }
            set { this._model = value; }
        }
        public string saleunit
        {
            get { return _saleunit; }
            set { this._saleunit = value; }
        }
        public string introduction
        {
            get { return _introduction; }
            set { this._introduction = value; }
        }
    }


    /// <summary>
    /// One picture, made up of an id, an address and a primary flag. Nothing enforces a single
    /// primary entry, so a list may hold several pictures with isprimary true, or none.
    /// </summary>
    public class ProductPicJson
    {
       private string _pguid;
       private string _purl;
       private bool _isprimary;
       public string pguid
       {
           get { return _pguid; }
           set { this._pguid = value; }
       }
       public string purl
       {
           get { return _purl; }
           set { this._purl = value; }
       }
       public bool isprimary
       {
           get { return _isprimary; }
           set { this._isprimary = value; }
       }
    }

    /// <summary>
    /// Although its members match ProductPicJson, this is a separate type, so a value of one cannot
    /// be assigned to the other without copying its three members.
    /// </summary>
    public class ProductSpecificJson
    {
        private string _pguid;
        private string _purl;
        private bool _isprimary;
        public string pguid
        {
            get { return _pguid; }
            set { this._pguid = value; }
        }
        public string purl
        {
            get { return _purl; }
            set { this._purl = value; }
        }
        public bool isprimary
        {
            get { return _isprimary; }
            set { this._isprimary = value; }
        }
    }


}
