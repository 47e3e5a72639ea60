/*
 * Holds one organization's qualification and registration record as a flat set of private string
 * fields, each read and written from outside through its own get/set method pair. There is no
 * constructor, so every field starts as null and stays null until its setter runs. Each getter
 * hands back exactly the last value stored. Setters do not parse, trim or validate, and no field
 * derives from or updates another, so callers can fill the record in any order but must do all
 * format checks themselves. Every accessor carries MethodImplOptions.NoInlining from
 * System.Runtime.CompilerServices, which stops the JIT from folding it into its caller, so each
 * get or set stays a separate call frame.
 */
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
    /// <summary>
    /// 典当行资质信息
    /// </summary>
    public class ChainLeaglPersonBase
    {
        /// <summary>
        /// Nothing requires this field to be set, so a record built without setLEGAL_NAME returns
        /// null from getLEGAL_NAME, and callers that format or compare the name must handle that
        /// null.
        /// </summary>
        private string legalName;
        /// <summary>
        /// Kept as text, so leading zeros and letters survive round trips. A value such as "0012AB"
        /// comes back exactly as given, whereas a numeric type would lose the zeros.
        /// </summary>
        private string legalCode;
        /// <summary>
        /// Holds a dictionary code as a raw string. No lookup happens in this class, so an unknown
        /// code is stored as readily as a known one.
        /// </summary>
        private string legalRole;
        private string licenseNo;
        /// <summary>
        /// licenseEndDate and certificateDate are plain strings, so treating them as dates needs
        /// parsing. Ordinal string comparison orders them correctly only when every value uses the
        /// same fixed-width pattern, such as yyyy-MM-dd.
        /// </summary>
        private string licenseEndDate;
        private string certificateDate;
        private string certificateAuthority;
        /// <summary>
        /// Free text with no length limit or trimming at this level.
        /// </summary>
        private string xukeFanwei;
        private string legalRepresent;
        /// <summary>
        /// legalIdCard and legalType are independent. Changing the document type through
        /// setLEGAL_TYPE neither clears nor rechecks the number already stored here.
        /// </summary>
        private string legalIdCard;
        private string legalType;
        /// <summary>
        /// regionCode and area are filled by separate setters. Setting one never derives or
        /// overwrites the other, so the two can disagree.
        /// </summary>
        private string regionCode;
        private string area;
        /// <summary>
        /// zhuceAddress and legalAddress further down are two distinct address slots. A caller
        /// reading one gets nothing from the other, even when only one was set.
        /// </summary>
        private string zhuceAddress;
        private string countryRegion;
        /// <summary>
        /// regCapital, regCapCurrency and regUnit only mean something together. Storing "500" here
        /// says nothing about currency or scale until the other two are set, and no setter checks
        /// that they were.
        /// </summary>
        private string regCapital;
        private string regCapCurrency;
        private string regUnit;
        /// <summary>
        /// legalContact and legalContactPhone have their own slots, separate from companyPhone and
        /// the sbr fields below. Filling one contact never fills another.
        /// </summary>
        private string legalContact;
        private string legalContactPhone;
        /// <summary>
        /// The bank and account fields are stored verbatim, so any spaces or separators in an
        /// account number stay part of the value and affect equality checks.
        /// </summary>
        private string baozhengjinBank;
        private string baozhengjinAccount;
        /// <summary>
        /// sbrName, sbrIdCard and sbrMobile are set by three unrelated setters. The class does not
        /// require them to be filled together, so any subset can be null.
        /// </summary>
        private string sbrName;
        private string sbrIdCard;
        /// <summary>
        /// Outside the class this field is reached only through getSBR_MOBLIE and setSBR_MOBLIE.
        /// Those names spell the suffix differently from the field, so searching for the field's
        /// name will not find the accessor callers.
        /// </summary>
        private string sbrMobile;
        /// <summary>
        /// Free text of any length. Nothing here truncates or escapes it.
        /// </summary>
        private string companyDes;
        private string email;
        private string companyPhone;
        private string localFax;
        /// <summary>
        /// Stored as given. The class does not check it against any list of known codes.
        /// </summary>
        private string platformCode;
        /// <summary>
        /// dataTimestamp and updatedDate are never stamped automatically. Calling any other setter
        /// leaves both unchanged, so keeping them current is the caller's job.
        /// </summary>
        private string dataTimestamp;
        private string establishDate;
        private string legalAddress;
        /// <summary>
        /// peopleNum and stockholderNum are strings, so arithmetic on them needs parsing first.
        /// int.Parse throws on null or an empty string, while int.TryParse returns false for both.
        /// </summary>
        private string peopleNum;
        private string stockholderNum;
        /// <summary>
        /// stockholderType, stockholder and percentage each hold one string. The record therefore
        /// carries one value per field, and nothing here splits or joins entries for several
        /// holders.
        /// </summary>
        private string stockholderType;
        private string stockholder;
        /// <summary>
        /// Kept verbatim, so "30", "30%" and "0.3" are all accepted and returned unchanged.
        /// Consumers must agree on one form before they compare or sum these values.
        /// </summary>
        private string percentage;
        /// <summary>
        /// The isPassQuality, isPassHealth, isPassAmbient, isPassInfoSecurity and isPassItServer
        /// fields hold whatever flag strings callers set. Nothing maps them to bool, so "1", "Y"
        /// and "true" are stored as given and compare only as text.
        /// </summary>
        private string isPassQuality;
        private string isPassHealth;
        private string isPassAmbient;
        private string isPassInfoSecurity;
        private string isPassItServer;
        /// <summary>
        /// keyNo and operKeyNo are independent identifiers. Setting one neither looks up nor fills
        /// the other.
        /// </summary>
        private string keyNo;
        private string operKeyNo;
        /// <summary>
        /// registCapi and recCap sit alongside regCapital above. The three are never reconciled, so
        /// one record can hold a different capital figure in each.
        /// </summary>
        private string registCapi;
        private string recCap;
        /// <summary>
        /// The accessors' doc comments list 1 and 0, but setSTATUS stores any string, including
        /// null. A check such as getSTATUS() == "1" treats every other value, null included, as not
        /// matching.
        /// </summary>
        private string status;
        /// <summary>
        /// Separate from licenseEndDate. Setting or reading one says nothing about the other.
        /// </summary>
        private string endDate;
        /// <summary>
        /// Uniqueness is not checked in this class. Two instances can carry the same value, and
        /// setNO accepts it without comparison.
        /// </summary>
        private string no;
        /// <summary>
        /// Stores a dictionary code verbatim. This class does no translation to a display name.
        /// </summary>
        private string econKind;
        private string checkDate;
        private string updatedDate;
        /// <summary>
        /// Like every other field, this is a single string with no default. It stays null on a
        /// freshly created instance until setCOMPANYTYPENAME is called.
        /// </summary>
        private string companyTypeName;

        /// <summary>
        /// 获取单位名称
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_NAME()
        {
            // Returns the stored reference itself. Because string is immutable, a caller cannot
            // change the record through the returned value and must call the setter instead.
            return legalName;
        }
        /// <summary>
        /// 设置单位名称
        /// </summary>
        /// <param name="lEGAL_NAME"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_NAME(string lEGAL_NAME)
        {
            // Overwrites any earlier value without comparing. Calling the setter twice keeps only
            // the second value, and passing null clears the field.
            legalName = lEGAL_NAME;
        }
        /// <summary>
        /// 获取社会统一信用代码。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_CODE()
        {
            return legalCode;
        }
        /// <summary>
        /// 设置社会统一信用代码。
        /// </summary>
        /// <param name="lEGAL_CODE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_CODE(string lEGAL_CODE)
        {
            // Stored without trimming, so " X" and "X" end up as different codes and fail an
            // equality check against each other.
            legalCode = lEGAL_CODE;
        }
        /// <summary>
        /// 获取单位角色（字典项）
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_ROLE()
        {
            return legalRole;
        }
        /// <summary>
        /// 设置单位角色（字典项）
        /// </summary>
        /// <param name="lEGAL_ROLE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_ROLE(string lEGAL_ROLE)
        {
            legalRole = lEGAL_ROLE;
        }
        /// <summary>
        /// 获取许可证号
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLICENSE_NO()
        {
            return licenseNo;
        }
        /// <summary>
        /// 设置许可证号
        /// </summary>
        /// <param name="lICENSE_NO"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLICENSE_NO(string lICENSE_NO)
        {
            licenseNo = lICENSE_NO;
        }
        /// <summary>
        /// 获取许可证有效期
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLICENSE_END_DATE()
        {
            // No date parsing happens on read, so a malformed value set earlier comes back
            // unchanged rather than raising an error here.
            return licenseEndDate;
        }
        /// <summary>
        /// 设置许可证有效期
        /// </summary>
        /// <param name="lICENSE_END_DATE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLICENSE_END_DATE(string lICENSE_END_DATE)
        {
            // Accepts any text, including an empty string. An empty string is kept as empty and is
            // not turned into null.
            licenseEndDate = lICENSE_END_DATE;
        }
        /// <summary>
        /// 获取发证日期
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCERTIFICATE_DATE()
        {
            return certificateDate;
        }
        /// <summary>
        /// 设置发证日期
        /// </summary>
        /// <param name="cERTIFICATE_DATE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCERTIFICATE_DATE(string cERTIFICATE_DATE)
        {
            certificateDate = cERTIFICATE_DATE;
        }

        /// <summary>
        /// 获取发证机关
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCERTIFICATE_AUTHORITY()
        {
            return certificateAuthority;
        }
        /// <summary>
        /// 设置发证机关
        /// </summary>
        /// <param name="cERTIFICATE_AUTHORITY"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCERTIFICATE_AUTHORITY(string cERTIFICATE_AUTHORITY)
        {
            certificateAuthority = cERTIFICATE_AUTHORITY;
        }
        /// <summary>
        /// 获取许可范围
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getXUKEFANWEI()
        {
            return xukeFanwei;
        }
        /// <summary>
        /// 设置许可范围
        /// </summary>
        /// <param name="xUKEFANWEI"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setXUKEFANWEI(string xUKEFANWEI)
        {
            xukeFanwei = xUKEFANWEI;
        }
        /// <summary>
        /// 获取法人姓名
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_REPRESENT()
        {
            return legalRepresent;
        }
        /// <summary>
        /// 设置法人姓名
        /// </summary>
        /// <param name="lEGAL_REPRESENT"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_REPRESENT(string lEGAL_REPRESENT)
        {
            // Assignment only; the value is not checked against legalIdCard or any other field.
            legalRepresent = lEGAL_REPRESENT;
        }
        /// <summary>
        /// 获取法定代表人身份证件号码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_IDCARD()
        {
            return legalIdCard;
        }
        /// <summary>
        /// 设置法定代表人身份证件号码
        /// </summary>
        /// <param name="lEGAL_IDCARD"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_IDCARD(string lEGAL_IDCARD)
        {
            // Kept as a string, so a trailing letter or leading zero in the number is preserved
            // exactly.
            legalIdCard = lEGAL_IDCARD;
        }
        /// <summary>
        /// 获取法定代表人证件类型（字典项）
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_TYPE()
        {
            return legalType;
        }

        /// <summary>
        /// 设置法定代表人证件类型（字典项）
        /// </summary>
        /// <param name="lEGAL_TYPE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_TYPE(string lEGAL_TYPE)
        {
            legalType = lEGAL_TYPE;
        }
        /// <summary>
        /// 获取区划代码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREGION_CODE()
        {
            return regionCode;
        }
        /// <summary>
        /// 设置区划代码
        /// </summary>
        /// <param name="rEGION_CODE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREGION_CODE(string rEGION_CODE)
        {
            regionCode = rEGION_CODE;
        }
        /// <summary>
        /// 获取区域编码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAREA()
        {
            return area;
        }
        /// <summary>
        /// 设置区域编码
        /// </summary>
        /// <param name="aREA"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setAREA(string aREA)
        {
            area = aREA;
        }
        /// <summary>
        /// 获取住所地址
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getZHUCEADDRESS()
        {
            return zhuceAddress;
        }
        /// <summary>
        /// 设置住所地址
        /// </summary>
        /// <param name="zHUCEADDRESS"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setZHUCEADDRESS(string zHUCEADDRESS)
        {
            zhuceAddress = zHUCEADDRESS;
        }
        /// <summary>
        /// 获取国籍（地区）
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCOUNTRY_REGION()
        {
            return countryRegion;
        }
        /// <summary>
        /// 设置国籍（地区）
        /// </summary>
        /// <param name="cOUNTRY_REGION"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCOUNTRY_REGION(string cOUNTRY_REGION)
        {
            countryRegion = cOUNTRY_REGION;
        }

        /// <summary>
        /// 获取注册资金
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREG_CAPITAL()
        {
            // Returns the text as set, for example "500", not a number. Combining it with
            // getREG_UNIT and getREG_CAP_CURRENCY is left to the caller.
            return regCapital;
        }
        /// <summary>
        /// 设置注册资金
        /// </summary>
        /// <param name="rEG_CAPITAL"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREG_CAPITAL(string rEG_CAPITAL)
        {
            regCapital = rEG_CAPITAL;
        }
        /// <summary>
        /// 获取注册币种（字典项）
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREG_CAP_CURRENCY()
        {
            return regCapCurrency;
        }
        /// <summary>
        /// 设置注册币种（字典项）
        /// </summary>
        /// <param name="rEG_CAP_CURRENCY"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREG_CAP_CURRENCY(string rEG_CAP_CURRENCY)
        {
            regCapCurrency = rEG_CAP_CURRENCY;
        }
        /// <summary>
        /// 获取注册资金单位
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREG_UNIT()
        {
            return regUnit;
        }
        /// <summary>
        /// 设置注册资金单位
        /// </summary>
        /// <param name="rEG_UNIT"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREG_UNIT(string rEG_UNIT)
        {
            regUnit = rEG_UNIT;
        }
        /// <summary>
        /// 获取联系人
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_CONTACT()
        {
            return legalContact;
        }
        /// <summary>
        /// 设置联系人
        /// </summary>
        /// <param name="lEGAL_CONTACT"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_CONTACT(string lEGAL_CONTACT)
        {
            legalContact = lEGAL_CONTACT;
        }
        /// <summary>
        /// 获取联系人电话
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_CONTACT_PHONE()
        {
            return legalContactPhone;
        }
        /// <summary>
        /// 设置联系人电话
        /// </summary>
        /// <param name="lEGAL_CONTACT_PHONE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_CONTACT_PHONE(string lEGAL_CONTACT_PHONE)
        {
            legalContactPhone = lEGAL_CONTACT_PHONE;
        }
        /// <summary>
        /// 获取交纳保证金银行
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getBAOZHENGJINBANK()
        {
            return baozhengjinBank;
        }
        /// <summary>
        /// 设置交纳保证金银行
        /// </summary>
        /// <param name="bAOZHENGJINBANK"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setBAOZHENGJINBANK(string bAOZHENGJINBANK)
        {
            baozhengjinBank = bAOZHENGJINBANK;
        }
        /// <summary>
        /// 获取银行账户
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getBAOZHENGJINACCOUNT()
        {
            return baozhengjinAccount;
        }
        /// <summary>
        /// 设置银行账户
        /// </summary>
        /// <param name="bAOZHENGJINACCOUNT"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setBAOZHENGJINACCOUNT(string bAOZHENGJINACCOUNT)
        {
            baozhengjinAccount = bAOZHENGJINACCOUNT;
        }
        /// <summary>
        /// 获取经办人姓名
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSBR_NAME()
        {
            return sbrName;
        }
        /// <summary>
        /// 设置经办人姓名
        /// </summary>
        /// <param name="sBR_NAME"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSBR_NAME(string sBR_NAME)
        {
            sbrName = sBR_NAME;
        }
        /// <summary>
        /// 获取经办人身份证件号码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSBR_IDCARD()
        {
            return sbrIdCard;
        }
        /// <summary>
        /// 设置经办人身份证件号码
        /// </summary>
        /// <param name="sBR_IDCARD"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSBR_IDCARD(string sBR_IDCARD)
        {
            sbrIdCard = sBR_IDCARD;
        }
        /// <summary>
        /// 获取经办人电话
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSBR_MOBLIE()
        {
            // Returns sbrMobile. The accessor name and the field name differ only in this suffix
            // spelling.
            return sbrMobile;
        }
        /// <summary>
        /// 设置经办人电话
        /// </summary>
        /// <param name="sBR_MOBLIE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSBR_MOBLIE(string sBR_MOBLIE)
        {
            // Writes sbrMobile. This setter is the only code in the class that changes that field.
            sbrMobile = sBR_MOBLIE;
        }
        /// <summary>
        /// 获取单位简介
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCOMPANYDES()
        {
            return companyDes;
        }
        /// <summary>
        /// 设置单位简介
        /// </summary>
        /// <param name="cOMPANYDES"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCOMPANYDES(string cOMPANYDES)
        {
            companyDes = cOMPANYDES;
        }
        /// <summary>
        /// 获取电子邮件
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getEMAIL()
        {
            return email;
        }
        /// <summary>
        /// 设置电子邮件
        /// </summary>
        /// <param name="eMAIL"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setEMAIL(string eMAIL)
        {
            email = eMAIL;
        }
        /// <summary>
        /// 获取联系电话
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCOMPANYPHONE()
        {
            return companyPhone;
        }
        /// <summary>
        /// 设置联系电话
        /// </summary>
        /// <param name="cOMPANYPHONE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCOMPANYPHONE(string cOMPANYPHONE)
        {
            companyPhone = cOMPANYPHONE;
        }
        /// <summary>
        /// 获取传真
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLOCALFAX()
        {
            return localFax;
        }
        /// <summary>
        /// 设置传真
        /// </summary>
        /// <param name="lOCALFAX"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLOCALFAX(string lOCALFAX)
        {
            localFax = lOCALFAX;
        }
        /// <summary>
        /// 获取平台编码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPLATFORM_CODE()
        {
            return platformCode;
        }
        /// <summary>
        /// 设置平台编码
        /// </summary>
        /// <param name="pLATFORM_CODE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPLATFORM_CODE(string pLATFORM_CODE)
        {
            platformCode = pLATFORM_CODE;
        }
        /// <summary>
        /// 获取数据更新时间戳
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getDATA_TIMESTAMP()
        {
            // Ordering two records by this value with string.CompareOrdinal is meaningful only if
            // both values share the same format and width.
            return dataTimestamp;
        }
        /// <summary>
        /// 设置数据更新时间戳
        /// </summary>
        /// <param name="dATA_TIMESTAMP"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDATA_TIMESTAMP(string dATA_TIMESTAMP)
        {
            dataTimestamp = dATA_TIMESTAMP;
        }
        /// <summary>
        /// 获取成立日期
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getESTABLISH_DATE()
        {
            return establishDate;
        }

        /// <summary>
        /// 设置成立日期
        /// </summary>
        /// <param name="eSTABLISH_DATE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setESTABLISH_DATE(string eSTABLISH_DATE)
        {
            establishDate = eSTABLISH_DATE;
        }
        /// <summary>
        /// 获取注册地址
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getLEGAL_ADDRESS()
        {
            return legalAddress;
        }
        /// <summary>
        /// 设置注册地址
        /// </summary>
        /// <param name="lEGAL_ADDRESS"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setLEGAL_ADDRESS(string lEGAL_ADDRESS)
        {
            legalAddress = lEGAL_ADDRESS;
        }
        /// <summary>
        /// 获取单位人数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPEOPLE_NUM()
        {
            return peopleNum;
        }
        /// <summary>
        /// 设置单位人数
        /// </summary>
        /// <param name="pEOPLE_NUM"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPEOPLE_NUM(string pEOPLE_NUM)
        {
            // No numeric range is enforced, so a negative or non-numeric count is stored as given.
            peopleNum = pEOPLE_NUM;
        }
        /// <summary>
        /// 联系人是否股东-人数
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSTOCKHOLDER_NUM()
        {
            return stockholderNum;
        }
        /// <summary>
        /// 联系人是否股东-人数
        /// </summary>
        /// <param name="sTOCKHOLDER_NUM"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSTOCKHOLDER_NUM(string sTOCKHOLDER_NUM)
        {
            stockholderNum = sTOCKHOLDER_NUM;
        }
        /// <summary>
        /// 是否股东-类型
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSTOCKHOLDER_TYPE()
        {
            return stockholderType;
        }
        /// <summary>
        /// 是否股东-类型
        /// </summary>
        /// <param name="sTOCKHOLDER_TYPE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSTOCKHOLDER_TYPE(string sTOCKHOLDER_TYPE)
        {
            stockholderType = sTOCKHOLDER_TYPE;
        }
        /// <summary>
        /// 股东名称
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSTOCKHOLDER()
        {
            return stockholder;
        }
        /// <summary>
        /// 股东名称
        /// </summary>
        /// <param name="sTOCKHOLDER"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSTOCKHOLDER(string sTOCKHOLDER)
        {
            stockholder = sTOCKHOLDER;
        }
        /// <summary>
        /// 持股比例
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPERCENTAGE()
        {
            return percentage;
        }
        /// <summary>
        /// 持股比例
        /// </summary>
        /// <param name="pERCENTAGE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setPERCENTAGE(string pERCENTAGE)
        {
            // Stored unchanged. Nothing checks that percentages across holders add up to any
            // total.
            percentage = pERCENTAGE;
        }
        /// <summary>
        /// 是否具有相应质量管理能力
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getISPASSQUALITY()
        {
            return isPassQuality;
        }
        /// <summary>
        /// 是否具有相应质量管理能力-类型
        /// </summary>
        /// <param name="iSPASSQUALITY"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setISPASSQUALITY(string iSPASSQUALITY)
        {
            // The setter's doc comment adds a "-类型" suffix that the getter's lacks, yet both read
            // and write the same isPassQuality field.
            isPassQuality = iSPASSQUALITY;
        }
        /// <summary>
        /// 有无专职环境保护和安全人员
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getISPASSHEALTH()
        {
            return isPassHealth;
        }
        /// <summary>
        /// 有无专职环境保护和安全人员-类型
        /// </summary>
        /// <param name="iSPASSHEALTH"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setISPASSHEALTH(string iSPASSHEALTH)
        {
            isPassHealth = iSPASSHEALTH;
        }
        /// <summary>
        /// 环境保护和安全措施是否符合有关要求
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getISPASSAMBIENT()
        {
            return isPassAmbient;
        }
        /// <summary>
        /// 环境保护和安全措施是否符合有关要求-类型
        /// </summary>
        /// <param name="iSPASSAMBIENT"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setISPASSAMBIENT(string iSPASSAMBIENT)
        {
            isPassAmbient = iSPASSAMBIENT;
        }
        /// <summary>
        /// 网络和信息安全措施是否符合有关要求
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getISPASSINFOSECURITY()
        {
            return isPassInfoSecurity;
        }
        /// <summary>
        /// 网络和信息安全措施是否符合有关要求-类型
        /// </summary>
        /// <param name="iSPASSINFOSECURITY"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setISPASSINFOSECURITY(string iSPASSINFOSECURITY)
        {
            isPassInfoSecurity = iSPASSINFOSECURITY;
        }
        /// <summary>
        /// 是否有安全信息技术服务器并实时保存典当业务数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getISPASSITSERVER()
        {
            return isPassItServer;
        }
        /// <summary>
        /// 是否有安全信息技术服务器并实时保存典当业务数据-类型
        /// </summary>
        /// <param name="iSPASSITSERVER"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setISPASSITSERVER(string iSPASSITSERVER)
        {
            // Like the other isPass* setters, this assigns the raw string. Null clears the flag,
            // and it then reads back as null rather than false.
            isPassItServer = iSPASSITSERVER;
        }

        /// <summary>
        /// 企业统一编码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getKEY_NO()
        {
            return keyNo;
        }
        /// <summary>
        /// 企业统一编码
        /// </summary>
        /// <param name="kEY_NO"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setKEY_NO(string kEY_NO)
        {
            // Any earlier identifier is replaced outright. The class keeps no history of previous
            // values.
            keyNo = kEY_NO;
        }
        /// <summary>
        /// 经办人统一编码
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getOPER_KEY_NO()
        {
            return operKeyNo;
        }
        /// <summary>
        /// 经办人统一编码
        /// </summary>
        /// <param name="oPER_KEY_NO"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setOPER_KEY_NO(string oPER_KEY_NO)
        {
            operKeyNo = oPER_KEY_NO;
        }
        /// <summary>
        /// 注册资本
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREGIST_CAPI()
        {
            return registCapi;
        }
        /// <summary>
        /// 注册资本
        /// </summary>
        /// <param name="rEGIST_CAPI"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREGIST_CAPI(string rEGIST_CAPI)
        {
            registCapi = rEGIST_CAPI;
        }
        /// <summary>
        /// 实缴注册资本
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getREC_CAP()
        {
            return recCap;
        }
        /// <summary>
        /// 实缴注册资本
        /// </summary>
        /// <param name="rEC_CAP"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setREC_CAP(string rEC_CAP)
        {
            recCap = rEC_CAP;
        }
        /// <summary>
        /// 状态\r\n1，有效\r\n0，失效
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSTATUS()
        {
            return status;
        }
        /// <summary>
        /// 状态\r\n1，有效\r\n0，失效
        /// </summary>
        /// <param name="sTATUS"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setSTATUS(string sTATUS)
        {
            // Assigns without checking for the values listed in the doc comment, so "2" or "" is
            // stored just as "1" would be.
            status = sTATUS;
        }
        /// <summary>
        /// 营业期限-到期日
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getEND_DATE()
        {
            return endDate;
        }
        /// <summary>
        /// 营业期限-到期日
        /// </summary>
        /// <param name="eND_DATE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setEND_DATE(string eND_DATE)
        {
            endDate = eND_DATE;
        }
        /// <summary>
        /// 序号，唯一
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getNO()
        {
            return no;
        }
        /// <summary>
        /// 序号，唯一
        /// </summary>
        /// <param name="nO"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setNO(string nO)
        {
            // Plain assignment; two instances can end up with the same value because nothing here
            // compares across instances.
            no = nO;
        }
        /// <summary>
        /// 企业性质\r\n字典-qyxz
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getECON_KIND()
        {
            return econKind;
        }
        /// <summary>
        /// 企业性质\r\n字典-qyxz
        /// </summary>
        /// <param name="eCON_KIND"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setECON_KIND(string eCON_KIND)
        {
            econKind = eCON_KIND;
        }
        /// <summary>
        /// 年检日期
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCHECK_DATE()
        {
            return checkDate;
        }
        /// <summary>
        /// 年检日期
        /// </summary>
        /// <param name="cHECK_DATE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCHECK_DATE(string cHECK_DATE)
        {
            checkDate = cHECK_DATE;
        }
        /// <summary>
        /// 最近修改时间
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getUPDATED_DATE()
        {
            // Returns the last value passed to setUPDATED_DATE, not the current time. Nothing in
            // the class updates it when other fields change.
            return updatedDate;
        }
        /// <summary>
        /// 最近修改时间
        /// </summary>
        /// <param name="uPDATED_DATE"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setUPDATED_DATE(string uPDATED_DATE)
        {
            updatedDate = uPDATED_DATE;
        }
        /// <summary>
        /// 字典名称\r\n统一名称存储,所有类型以此区分
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getCOMPANYTYPENAME()
        {
            return companyTypeName;
        }
        /// <summary>
        /// 字典名称\r\n统一名称存储,所有类型以此区分
        /// </summary>
        /// <param name="cOMPANYTYPENAME"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setCOMPANYTYPENAME(string cOMPANYTYPENAME)
        {
            // Same pattern as every other setter: a direct field write with no validation, no side
            // effects on other fields and no notification to anyone holding the instance.
            companyTypeName = cOMPANYTYPENAME;
        }
    }


}
