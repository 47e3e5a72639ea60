/*
 * Holds one record with project and section codes and names, the winning bidder, purchaser,
 * region, address, funding and time fields, a url and a datakey. Most values are public fields
 * that can be used directly or through the matching get/set pairs, while three are private and
 * reachable only through their accessors. Nothing is validated or converted, so every value keeps
 * the form it was assigned in. Only the two purchaser agency fields get a starting value, and the
 * constructor sets them.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ZFCGDanWeiZhongBiaoObject
    {
        /// <summary>
        /// Public fields have no guard of their own, so a direct assignment bypasses the setters;
        /// because the setters only assign, both routes end in the same state.
        /// </summary>
        public string rowguid;
        public string purchase_project_code;
        public string purchase_project_name;
        public string purchase_section_code;
        public string purchase_section_name;
        public string winningbidder_name;
        public string winningbidder_code;
        /// <summary>
        /// publicityendtime, inserttime and win_bid_bulletin_start_time are plain strings, so no
        /// date format is checked or normalized; whatever text is assigned comes back unchanged.
        /// </summary>
        public string publicityendtime;
        /// <summary>
        /// win_bid_price is typed object, so it may hold a number, a string or any other value, and
        /// readers have to check its runtime type before doing arithmetic with it.
        /// </summary>
        public object win_bid_price;
        public string url;
        public string projectjiaoyitype;
        public string purchaser_name;
        public string region_code;
        public string region_name;
        public string address;
        /// <summary>
        /// limite_time is also typed object, unlike the string time fields, so it may hold any kind
        /// of value.
        /// </summary>
        public object limite_time;
        public string purchaser_code;
        public string approvalnumber;
        public string fund_source;
        public string contributionscale;
        public string inserttime;
        public string datakey;
        public string win_bid_bulletin_start_time;
        /// <summary>
        /// winningbidinfo is private and the constructor does not set it, so it starts null and
        /// changes only through setWinningbidinfo.
        /// </summary>
        private string winningbidinfo;

        public string getWinningbidinfo()
        {
            return this.winningbidinfo;
        }

        public void setWinningbidinfo(string winningbidinfo)
        {
            this.winningbidinfo = winningbidinfo;
        }

        /// <summary>
        /// These two private fields are the only ones the constructor initializes; they start as
        /// empty strings, so their getters return "" rather than null until set.
        /// </summary>
        private string purchaser_agency_name;
        private string purchaser_agency_code;

        /// <summary>
        /// The accessors read and write the public fields above, so getRowguid returns whatever was
        /// last assigned, either directly or through setRowguid.
        /// </summary>
        public string getRowguid()
        {
            return rowguid;
        }

        public void setRowguid(string rowguid)
        {
            this.rowguid = rowguid;
        }

        public string getPurchase_project_code()
        {
            return purchase_project_code;
        }

        public void setPurchase_project_code(string purchase_project_code)
        {
            this.purchase_project_code = purchase_project_code;
        }

        public string getPurchase_project_name()
        {
            return purchase_project_name;
        }

        public void setPurchase_project_name(string purchase_project_name)
        {
            this.purchase_project_name = purchase_project_name;
        }

        public string getPurchase_section_code()
        {
            return purchase_section_code;
        }

        public void setPurchase_section_code(string purchase_section_code)
        {
            this.purchase_section_code = purchase_section_code;
        }

        public string getPurchase_section_name()
        {
            return purchase_section_name;
        }

        public void setPurchase_section_name(string purchase_section_name)
        {
            this.purchase_section_name = purchase_section_name;
        }

        public string getWinningbidder_name()
        {
            return winningbidder_name;
        }

        public void setWinningbidder_name(string winningbidder_name)
        {
            this.winningbidder_name = winningbidder_name;
        }

        public string getWinningbidder_code()
        {
            return winningbidder_code;
        }

        public void setWinningbidder_code(string winningbidder_code)
        {
            this.winningbidder_code = winningbidder_code;
        }

        public string getPublicityendtime()
        {
            return publicityendtime;
        }

        public void setPublicityendtime(string publicityendtime)
        {
            this.publicityendtime = publicityendtime;
        }

        /// <summary>
        /// Returns the stored object as it is; a caller that stored a boxed decimal gets that same
        /// reference back.
        /// </summary>
        public object getWin_bid_price()
        {
            return win_bid_price;
        }

        public void setWin_bid_price(object win_bid_price)
        {
            this.win_bid_price = win_bid_price;
        }

        public string getUrl()
        {
            return url;
        }

        public void setUrl(string url)
        {
            this.url = url;
        }

        public string getProjectjiaoyitype()
        {
            return projectjiaoyitype;
        }

        public void setProjectjiaoyitype(string projectjiaoyitype)
        {
            this.projectjiaoyitype = projectjiaoyitype;
        }

        public string getPurchaser_name()
        {
            return purchaser_name;
        }

        public void setPurchaser_name(string purchaser_name)
        {
            this.purchaser_name = purchaser_name;
        }

        public string getRegion_code()
        {
            return region_code;
        }

        public void setRegion_code(string region_code)
        {
            this.region_code = region_code;
        }

        public string getRegion_name()
        {
            return region_name;
        }

        public void setRegion_name(string region_name)
        {
            this.region_name = region_name;
        }

        public string getAddress()
        {
            return address;
        }

        public void setAddress(string address)
        {
            this.address = address;
        }

        /// <summary>
        /// Like getWin_bid_price, this hands back the object untyped, so callers must cast or check
        /// it themselves.
        /// </summary>
        public object getLimite_time()
        {
            return limite_time;
        }

        public void setLimite_time(object limite_time)
        {
            this.limite_time = limite_time;
        }

        public string getPurchaser_code()
        {
            return purchaser_code;
        }

        public void setPurchaser_code(string purchaser_code)
        {
            this.purchaser_code = purchaser_code;
        }

        public string getApprovalnumber()
        {
            return approvalnumber;
        }

        public void setApprovalnumber(string approvalnumber)
        {
            this.approvalnumber = approvalnumber;
        }

        public string getFund_source()
        {
            return fund_source;
        }

        public void setFund_source(string fund_source)
        {
            this.fund_source = fund_source;
        }

        public string getContributionscale()
        {
            return contributionscale;
        }

        public void setContributionscale(string contributionscale)
        {
            this.contributionscale = contributionscale;
        }

        public string getInserttime()
        {
            return inserttime;
        }

        public void setInserttime(string inserttime)
        {
            this.inserttime = inserttime;
        }

        public string getDatakey()
        {
            return datakey;
        }

        public void setDatakey(string datakey)
        {
            this.datakey = datakey;
        }

        public string getWin_bid_bulletin_start_time()
        {
            return win_bid_bulletin_start_time;
        }

        public void setWin_bid_bulletin_start_time(string win_bid_bulletin_start_time)
        {
            this.win_bid_bulletin_start_time = win_bid_bulletin_start_time;
        }

        /// <summary>
        /// Returns "" on a freshly constructed object; passing null to setPurchaser_agency_name
        /// later makes it return null.
        /// </summary>
        public string getPurchaser_agency_name()
        {
            return purchaser_agency_name;
        }

        public void setPurchaser_agency_name(string purchaser_agency_name)
        {
            this.purchaser_agency_name = purchaser_agency_name;
        }

        public string getPurchaser_agency_code()
        {
            return purchaser_agency_code;
        }

        public void setPurchaser_agency_code(string purchaser_agency_code)
        {
            this.purchaser_agency_code = purchaser_agency_code;
        }

        /// <summary>
        /// Only the two agency fields are set here; every public field and winningbidinfo keep
        /// their default null.
        /// </summary>
        public ZFCGDanWeiZhongBiaoObject()
        {
            purchaser_agency_name = "";
            purchaser_agency_code = "";
        }
    }
}
