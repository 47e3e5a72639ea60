/*
 * Holds one record of a winning-bid entry as a mutable set of strings plus two untyped values.
 * Each field has a Java-style get/set pair, and toString renders every field on one line. Most
 * fields are public, so callers can read or write them directly or through the accessors with the
 * same effect. Four fields are private and can be reached only through their accessors. Nothing is
 * validated or converted on the way in or out, so whatever a caller stores, including null, comes
 * back unchanged and is printed as-is by toString.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// No constructor is declared, so the compiler-supplied parameterless one leaves every field
    /// null until it is assigned or set.
    /// </summary>
    public class JSGCDanWeiZhongBiaoObject
    {
        /// <summary>
        /// Private, unlike most fields here: only getWinningbidinfo and setWinningbidinfo reach it,
        /// and toString prints it after all the public fields.
        /// </summary>
        private string winningbidinfo;

        /// <summary>
        /// Public, so code may assign it directly instead of calling setRowguid; both paths write
        /// the same field with no checks.
        /// </summary>
        public string rowguid;

        public string projectcode;

        public string projectname;

        public string bid_section_code;

        public string bid_section_name;

        public string win_bidder_name;

        public string win_bidder_code;

        /// <summary>
        /// This value, inserttime and notice_send_time are kept as plain strings with no parsing or
        /// format check, so any sorting or comparison on them is by text, not by time.
        /// </summary>
        public string noticeenddate;

        /// <summary>
        /// Typed as object, so any value (a boxed number, a string or something else) can be
        /// stored. toString turns it into text with the value's own ToString, so a decimal 1234.5
        /// appears as 1234.5 or as 1234,5 depending on the current culture.
        /// </summary>
        public object bid_amount;

        public string url;

        /// <summary>
        /// A separate private field from the public projectjiaoyitype below; setting one never
        /// changes the other, and each has its own accessors.
        /// </summary>
        private string projectjytype;

        public string projectjiaoyitype;

        public string tenderer_name;

        public string tender_code;

        public string region_code;

        public string region_name;

        public string address;

        /// <summary>
        /// Untyped like bid_amount; when it is null, toString prints it as empty quotes.
        /// </summary>
        public object limite_time;

        /// <summary>
        /// Private together with the next field; both can be written only through their setters and
        /// read only through their getters or toString.
        /// </summary>
        private string tender_agency_name;

        private string tender_agency_code;

        public string approvalnumber;

        public string fund_source;

        public string contributionscale;

        public string inserttime;

        public string sectionclassifycode;

        public string datakey;

        public string notice_send_time;

        public string getRowguid()
        {
            return rowguid;
        }

        public void setRowguid(string rowguid)
        {
            this.rowguid = rowguid;
        }

        public string getProjectcode()
        {
            return projectcode;
        }

        public void setProjectcode(string projectcode)
        {
            this.projectcode = projectcode;
        }

        public string getProjectname()
        {
            return projectname;
        }

        public void setProjectname(string projectname)
        {
            this.projectname = projectname;
        }

        public string getBid_section_code()
        {
            return bid_section_code;
        }

        public void setBid_section_code(string bid_section_code)
        {
            this.bid_section_code = bid_section_code;
        }

        public string getBid_section_name()
        {
            return bid_section_name;
        }

        public void setBid_section_name(string bid_section_name)
        {
            this.bid_section_name = bid_section_name;
        }

        public string getWin_bidder_name()
        {
            return win_bidder_name;
        }

        public void setWin_bidder_name(string win_bidder_name)
        {
            this.win_bidder_name = win_bidder_name;
        }

        public string getWin_bidder_code()
        {
            return win_bidder_code;
        }

        public void setWin_bidder_code(string win_bidder_code)
        {
            this.win_bidder_code = win_bidder_code;
        }

        public string getNoticeenddate()
        {
            return noticeenddate;
        }

        public void setNoticeenddate(string noticeenddate)
        {
            this.noticeenddate = noticeenddate;
        }

        /// <summary>
        /// Returns whatever object setBid_amount or a direct assignment stored, so callers must
        /// cast or convert it themselves and must allow for null.
        /// </summary>
        public object getBid_amount()
        {
            return bid_amount;
        }

        /// <summary>
        /// Stores the reference as given, so a mutable object passed here is shared with the
        /// caller, and later changes to it show up in getBid_amount and toString.
        /// </summary>
        public void setBid_amount(object bid_amount)
        {
            this.bid_amount = bid_amount;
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

        public string getTenderer_name()
        {
            return tenderer_name;
        }

        public void setTenderer_name(string tenderer_name)
        {
            this.tenderer_name = tenderer_name;
        }

        public string getTender_code()
        {
            return tender_code;
        }

        public void setTender_code(string tender_code)
        {
            this.tender_code = tender_code;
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
        /// Like getBid_amount, this returns an untyped value that the caller has to convert.
        /// </summary>
        public object getLimite_time()
        {
            return limite_time;
        }

        public void setLimite_time(object limite_time)
        {
            this.limite_time = limite_time;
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

        public string getSectionclassifycode()
        {
            return sectionclassifycode;
        }

        public void setSectionclassifycode(string sectionclassifycode)
        {
            this.sectionclassifycode = sectionclassifycode;
        }

        public string getDatakey()
        {
            return datakey;
        }

        public void setDatakey(string datakey)
        {
            this.datakey = datakey;
        }

        public string getNotice_send_time()
        {
            return notice_send_time;
        }

        public void setNotice_send_time(string notice_send_time)
        {
            this.notice_send_time = notice_send_time;
        }

        /// <summary>
        /// The accessors for the four private fields come after those for the public ones and are
        /// the only way to reach those values from outside the class.
        /// </summary>
        public string getWinningbidinfo()
        {
            return winningbidinfo;
        }

        public void setWinningbidinfo(string winningbidinfo)
        {
            this.winningbidinfo = winningbidinfo;
        }

        /// <summary>
        /// Reads projectjytype, not projectjiaoyitype; the two similar names refer to independent
        /// fields.
        /// </summary>
        public string getProjectjytype()
        {
            return projectjytype;
        }

        public void setProjectjytype(string projectjytype)
        {
            this.projectjytype = projectjytype;
        }

        public string getTender_agency_name()
        {
            return tender_agency_name;
        }

        public void setTender_agency_name(string tender_agency_name)
        {
            this.tender_agency_name = tender_agency_name;
        }

        public string getTender_agency_code()
        {
            return tender_agency_code;
        }

        public void setTender_agency_code(string tender_agency_code)
        {
            this.tender_agency_code = tender_agency_code;
        }

        /// <summary>
        /// Named toString in lower case, so it does not override object.ToString. String
        /// interpolation, Console output and debuggers that call ToString show only the type name
        /// unless this method is called explicitly.
        /// </summary>
        public string toString()
        {
            // Builds the text in a fixed order: the public fields first, then the four private
            // ones, each wrapped in single quotes. A null field adds nothing, so rowguid "a" with
            // everything else null gives JSGCDanWeiZhongBiaoObject{rowguid='a', projectcode='',
            // ...}. The quote and brace literals are chars; they append as characters only because
            // the left operand is already a string. Values are inserted without escaping, so a
            // value containing ' or , makes the field boundaries ambiguous.
            return "JSGCDanWeiZhongBiaoObject{" +
                "rowguid='" + rowguid + '\'' +
                ", projectcode='" + projectcode + '\'' +
                ", projectname='" + projectname + '\'' +
                ", bid_section_code='" + bid_section_code + '\'' +
                ", bid_section_name='" + bid_section_name + '\'' +
                ", win_bidder_name='" + win_bidder_name + '\'' +
                ", win_bidder_code='" + win_bidder_code + '\'' +
                ", noticeenddate='" + noticeenddate + '\'' +
                ", bid_amount='" + bid_amount + '\'' +
                ", url='" + url + '\'' +
                ", projectjiaoyitype='" + projectjiaoyitype + '\'' +
                ", tenderer_name='" + tenderer_name + '\'' +
                ", tender_code='" + tender_code + '\'' +
                ", region_code='" + region_code + '\'' +
                ", region_name='" + region_name + '\'' +
                ", address='" + address + '\'' +
                ", limite_time='" + limite_time + '\'' +
                ", approvalnumber='" + approvalnumber + '\'' +
                ", fund_source='" + fund_source + '\'' +
                ", contributionscale='" + contributionscale + '\'' +
                ", inserttime='" + inserttime + '\'' +
                ", sectionclassifycode='" + sectionclassifycode + '\'' +
                ", datakey='" + datakey + '\'' +
                ", notice_send_time='" + notice_send_time + '\'' +
                ", winningbidinfo='" + winningbidinfo + '\'' +
                ", projectjytype='" + projectjytype + '\'' +
                ", tender_agency_name='" + tender_agency_name + '\'' +
                ", tender_agency_code='" + tender_agency_code + '\'' +
                '}';
        }

    }
}
