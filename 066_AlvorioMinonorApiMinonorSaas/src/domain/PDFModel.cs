/*
 * Defines an empty base type, PDFModel, and nine subclasses, P901 to P909, that each hold only
 * Boolean flags. It also defines TracingSourceInfo, a separate holder for two strings. No member
 * computes anything: each getter returns its private field and each setter overwrites it, so the
 * only state is per instance and calls may come in any order. Callers that hold an instance as
 * PDFModel must cast it to the concrete subclass to reach any flag, because the base declares
 * nothing.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    /// <summary>
    /// Has no members, so it only serves as a common type for P901 to P909. A PDFModel reference
    /// cannot read or set any flag without first being cast to the right subclass.
    /// </summary>
    public class PDFModel
    {
    }

    /// <summary>
    /// Holds seven independent Boolean flags with no logic tying them together. Setting one never
    /// changes another, and nothing checks combinations.
    /// </summary>
    public class P901 : PDFModel
    {
        /// <summary>
        /// System.Boolean is a value type, so every flag in these classes starts as false. A reader
        /// cannot tell a flag that was never set from one that was set to false, and the setters
        /// cannot receive null.
        /// </summary>
        private Boolean priceCeiling;

        public Boolean isPriceCeiling()
        {
            return priceCeiling;
        }

        public void setPriceCeiling(Boolean priceCeiling)
        {
            this.priceCeiling = priceCeiling;
        }

        private Boolean supplierQualifications;

        public Boolean isSupplierQualifications()
        {
            return supplierQualifications;
        }

        public void setSupplierQualifications(Boolean supplierQualifications)
        {
            this.supplierQualifications = supplierQualifications;
        }

        private Boolean leaderQualifications;

        public Boolean isLeaderQualifications()
        {
            return leaderQualifications;
        }

        public void setLeaderQualifications(Boolean leaderQualifications)
        {
            this.leaderQualifications = leaderQualifications;
        }

        /// <summary>
        /// The field name zhaobiaovalidate is kept as is in its accessor pair, isZhaobiaovalidate
        /// and setZhaobiaovalidate, so searches must use that exact spelling.
        /// </summary>
        private Boolean zhaobiaovalidate;

        public Boolean isZhaobiaovalidate()
        {
            return zhaobiaovalidate;
        }

        public void setZhaobiaovalidate(Boolean zhaobiaovalidate)
        {
            this.zhaobiaovalidate = zhaobiaovalidate;
        }

        private Boolean bidPrice;

        public Boolean isBidPrice()
        {
            return bidPrice;
        }

        public void setBidPrice(Boolean bidPrice)
        {
            this.bidPrice = bidPrice;
        }

        private Boolean tenderQualification;

        public Boolean isTenderQualification()
        {
            return tenderQualification;
        }

        public void setTenderQualification(Boolean tenderQualification)
        {
            this.tenderQualification = tenderQualification;
        }

        /// <summary>
        /// The accessors here are spelled isPmQualification and setPmQualification, with a capital
        /// Q. P904 spells its own pair with a lowercase q, so code that calls one by name will not
        /// compile against the other class.
        /// </summary>
        private Boolean pmQualification;

        public Boolean isPmQualification()
        {
            return pmQualification;
        }

        public void setPmQualification(Boolean pmQualification)
        {
            this.pmQualification = pmQualification;
        }
    }

    /// <summary>
    /// Holds four unrelated flags, and none of them is shared with P901 through the base type.
    /// </summary>
    public class P902 : PDFModel
    {
        private Boolean hasachievement;

        public Boolean isHasachievement()
        {
            return hasachievement;
        }

        public void setHasachievement(Boolean hasachievement)
        {
            this.hasachievement = hasachievement;
        }

        private Boolean hasfinance;

        public Boolean isHasfinance()
        {
            return hasfinance;
        }

        public void setHasfinance(Boolean hasfinance)
        {
            this.hasfinance = hasfinance;
        }

        private Boolean toubiaovalidate;

        public Boolean isToubiaovalidate()
        {
            return toubiaovalidate;
        }

        public void setToubiaovalidate(Boolean toubiaovalidate)
        {
            this.toubiaovalidate = toubiaovalidate;
        }

        /// <summary>
        /// The field and its accessors have no blank line between them, but they form the same
        /// plain getter and setter pattern as the rest.
        /// </summary>
        private Boolean money;
        public Boolean isMoney()
        {
            return money;
        }

        public void setMoney(Boolean money)
        {
            this.money = money;
        }
    }

    /// <summary>
    /// Carries a single flag, common, which starts false until setCommon is called.
    /// </summary>
    public class P903 : PDFModel
    {
        private Boolean common;

        public Boolean isCommon()
        {
            return common;
        }

        public void setCommon(Boolean common)
        {
            this.common = common;
        }
    }


    /// <summary>
    /// Holds eleven flags, the most of any subclass. Several share names with fields in other
    /// subclasses, such as tenderprice, tenderQualification and sealinfo, but each is its own field
    /// on this class, so setting it here leaves every other class unchanged.
    /// </summary>
    public class P904 : PDFModel
    {
        private Boolean tendername;

        public Boolean isTendername()
        {
            return tendername;
        }

        public void setTendername(Boolean tendername)
        {
            this.tendername = tendername;
        }

        private Boolean tenderprice;

        public Boolean isTenderprice()
        {
            return tenderprice;
        }

        public void setTenderprice(Boolean tenderprice)
        {
            this.tenderprice = tenderprice;
        }

        private Boolean constructquality;

        public Boolean isConstructquality()
        {
            return constructquality;
        }

        public void setConstructquality(Boolean constructquality)
        {
            this.constructquality = constructquality;
        }

        private Boolean constructperiod;

        public Boolean isConstructperiod()
        {
            return constructperiod;
        }

        public void setConstructperiod(Boolean constructperiod)
        {
            this.constructperiod = constructperiod;
        }

        /// <summary>
        /// The accessors for this flag have the same names as the pair in P901, but P901 and P904
        /// share no interface. A caller must still branch on the concrete type before calling them.
        /// </summary>
        private Boolean tenderQualification;

        public Boolean isTenderQualification()
        {
            return tenderQualification;
        }

        public void setTenderQualification(Boolean tenderQualification)
        {
            this.tenderQualification = tenderQualification;
        }

        private Boolean projectmanager;

        public Boolean isProjectmanager()
        {
            return projectmanager;
        }

        public void setProjectmanager(Boolean projectmanager)
        {
            this.projectmanager = projectmanager;
        }

        /// <summary>
        /// This pair uses a lowercase q (isPmqualification), while P901 uses isPmQualification. The
        /// two classes also differ in that this one adds a separate projectmanager flag.
        /// </summary>
        private Boolean pmqualification;

        public Boolean isPmqualification()
        {
            return pmqualification;
        }

        public void setPmqualification(Boolean pmqualification)
        {
            this.pmqualification = pmqualification;
        }

        private Boolean bankname;

        public Boolean isBankname()
        {
            return bankname;
        }

        public void setBankname(Boolean bankname)
        {
            this.bankname = bankname;
        }

        private Boolean bankaccount;

        public Boolean isBankaccount()
        {
            return bankaccount;
        }

        public void setBankaccount(Boolean bankaccount)
        {
            this.bankaccount = bankaccount;
        }

        /// <summary>
        /// sealinfo is declared again in P905, P906, P908 and P909, each time as a field of that
        /// class alone. Nothing on PDFModel reads it across types.
        /// </summary>
        private Boolean sealinfo;

        public Boolean isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(Boolean sealinfo)
        {
            this.sealinfo = sealinfo;
        }
    }

    /// <summary>
    /// Holds five flags. The fourth flag's field name and accessor names do not match, as noted on
    /// that field.
    /// </summary>
    public class P905 : PDFModel
    {
        private Boolean number;
        public Boolean isNumber()
        {
            return number;
        }

        public void setNumber(Boolean number)
        {
            this.number = number;
        }

        private Boolean leaderName;

        public Boolean isLeaderName()
        {
            return leaderName;
        }

        public void setLeaderName(Boolean leaderName)
        {
            this.leaderName = leaderName;
        }

        private Boolean memberName;

        public Boolean isMemberName()
        {
            return memberName;
        }

        public void setMemberName(Boolean memberName)
        {
            this.memberName = memberName;
        }

        /// <summary>
        /// The field is called check, but its accessors are isChecked and setChecked. Searching for
        /// isCheck or setCheck will not find them.
        /// </summary>
        private Boolean check;

        public Boolean isChecked()
        {
            return check;
        }

        public void setChecked(Boolean check)
        {
            this.check = check;
        }

        private Boolean sealinfo;

        public Boolean isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(Boolean sealinfo)
        {
            this.sealinfo = sealinfo;
        }

    }

    /// <summary>
    /// Holds four flags, ending with its own copy of sealinfo.
    /// </summary>
    public class P906 : PDFModel
    {
        private Boolean fareninfo;

        public Boolean isFareninfo()
        {
            return fareninfo;
        }

        public void setFareninfo(Boolean fareninfo)
        {
            this.fareninfo = fareninfo;
        }

        private Boolean weituoinfo;
        public Boolean isWeituoinfo()
        {
            return weituoinfo;
        }

        public void setWeituoinfo(Boolean weituoinfo)
        {
            this.weituoinfo = weituoinfo;
        }

        private Boolean idcardinfo;

        public Boolean isIdcardinfo()
        {
            return idcardinfo;
        }

        public void setIdcardinfo(Boolean idcardinfo)
        {
            this.idcardinfo = idcardinfo;
        }

        private Boolean sealinfo;

        public Boolean isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(Boolean sealinfo)
        {
            this.sealinfo = sealinfo;
        }
    }

    /// <summary>
    /// Its only flag, tenderprice, has the same name as one in P904 but is stored on its own.
    /// </summary>
    public class P907 : PDFModel
    {
        private Boolean tenderprice;

        public Boolean isTenderprice()
        {
            return tenderprice;
        }

        public void setTenderprice(Boolean tenderprice)
        {
            this.tenderprice = tenderprice;
        }
    }

    /// <summary>
    /// Holds three flags plus isImage. P909 repeats the last two of these, sealinfo and isImage, as
    /// its own separate fields.
    /// </summary>
    public class P908 : PDFModel
    {
        private Boolean companycommit;

        public Boolean isCompanycommit()
        {
            return companycommit;
        }

        public void setCompanycommit(Boolean companycommit)
        {
            this.companycommit = companycommit;
        }

        private Boolean leadercommit;
        public Boolean isLeadercommit()
        {
            return leadercommit;
        }

        public void setLeadercommit(Boolean leadercommit)
        {
            this.leadercommit = leadercommit;
        }

        private Boolean sealinfo;
        public Boolean isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(Boolean sealinfo)
        {
            this.sealinfo = sealinfo;
        }

        /// <summary>
        /// Because the field already starts with is, the getter prefix doubles it to isIsImage,
        /// while the setter is setIsImage.
        /// </summary>
        private Boolean isImage;

        public Boolean isIsImage()
        {
            return isImage;
        }

        public void setIsImage(Boolean isImage)
        {
            this.isImage = isImage;
        }
    }


    /// <summary>
    /// Has the same two flags as the end of P908, sealinfo and isImage, with the same accessor
    /// names. It does not derive from P908, so neither class can be used in place of the other.
    /// </summary>
    public class P909 : PDFModel
    {
        private Boolean sealinfo;

        public Boolean isSealinfo()
        {
            return sealinfo;
        }

        public void setSealinfo(Boolean sealinfo)
        {
            this.sealinfo = sealinfo;
        }

        private Boolean isImage;

        public Boolean isIsImage()
        {
            return isImage;
        }

        public void setIsImage(Boolean isImage)
        {
            this.isImage = isImage;
        }
    }

    /// <summary>
    /// Does not derive from PDFModel and holds two strings instead of flags.
    /// </summary>
    public class TracingSourceInfo
    {
        /// <summary>
        /// String is a reference type, so getSourcetable returns null until setSourcetable is
        /// called. The setters store any value, including null or an empty string, without checking
        /// it.
        /// </summary>
        private String sourcetable;

        public String getSourcetable()
        {
            return sourcetable;
        }

        public void setSourcetable(String sourcetable)
        {
            this.sourcetable = sourcetable;
        }

        /// <summary>
        /// Works the same way as sourcetable: the value is null until set, and any string is stored
        /// exactly as passed.
        /// </summary>
        private String sourcefield;
        public String getSourcefield()
        {
            return sourcefield;
        }

        public void setSourcefield(String sourcefield)
        {
            this.sourcefield = sourcefield;
        }
    }
}
