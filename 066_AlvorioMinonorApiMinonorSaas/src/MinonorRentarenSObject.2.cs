/*
 * Collects a header, many domain and model objects, several typed lists, a list of JSON objects
 * and one string into a single container, each held in a private field and reached only through
 * its own Java-style get/set method pair rather than a C# property. The class does no work of its
 * own: one piece of code fills whichever fields apply through the setters, and another reads them
 * back through the getters, so the instance is state shared between them. There is no constructor
 * and no field initializer, so each member reads as null until its setter has run, and each setter
 * accepts null and overwrites any earlier value. No accessor depends on another, so the calls may
 * come in any order and any combination of fields may be set. Objects and lists move in and out by
 * reference, so a caller that keeps a list it passed in, or one it got back, is sharing it with
 * this instance.
 */
using Alvorio.Minonor.Api.MinonorSaas.domain;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas
{
    /// <summary>
    /// All state sits in private fields with no C# properties, so outside code can reach it only
    /// through the methods below. Nothing checks which fields are set together, so a reader must
    /// expect any of them to be null.
    /// </summary>
    public class MinonorRentarenSObject
    {

        /// <summary>
        /// Only setHeader writes this field and only getHeader reads it, so on a new instance it
        /// holds null.
        /// </summary>
        private MinonorRentarenSHeader header;

        /// <summary>
        /// Holds one BaseObject reference. getBaseObject hands back that same instance, so changes
        /// a caller makes to it are seen by every later reader.
        /// </summary>
        private BaseObject baseObject;

        /// <summary>
        /// Kept by reference. Items added to the caller's list after setSensitivelst show up
        /// through getSensitivelst, because the setter takes no copy.
        /// </summary>
        private List<SensitiveObject> sensitivelst;

        /// <summary>
        /// Separate from negativelst and negativeYSHJlst. Each list has its own accessor pair, and
        /// setting one leaves the others unchanged.
        /// </summary>
        private List<NegativeInfoObject> negativeInfolst;

        /// <summary>
        /// May be null or empty independently of the other lists, so a reader must check for null
        /// before counting or looping over it.
        /// </summary>
        private List<NegativeObject> negativelst;

        private List<NegativeYSHJObject> negativeYSHJlst;

        /// <summary>
        /// Holds whatever list setModeltemplst last received, including null, which replaces any
        /// earlier list.
        /// </summary>
        private List<ModelTempObject> modeltemplst;

        /// <summary>
        /// A single object rather than a list, so a second call to setOcrCheckObject drops the
        /// first reference.
        /// </summary>
        private OcrCheckObject ocrCheckObject;

        private PDFCheckObject pdfCheckObject;

        private ClusterObject clusterObject;

        /// <summary>
        /// Set and read independently of clusterObject above. Nothing in the class links the two.
        /// </summary>
        private SimilarityObject similarityObject;

        /// <summary>
        /// This is one of several list fields that can only be replaced whole. There are no add or
        /// remove methods, so callers build the list themselves and pass it in.
        /// </summary>
        private List<DanWeiBasicObject> danweibasiclst;

        /// <summary>
        /// The JSGC and ZFCG lists hold different element types and live in separate fields, even
        /// though their accessors have the same shape.
        /// </summary>
        private List<JSGCDanWeiZhongBiaoObject> jsgcdwzblst;

        private List<ZFCGDanWeiZhongBiaoObject> zfcgdwzblst;

        private List<JSGCContractObject> jsgccontractlst;

        /// <summary>
        /// The field has the same name as its type, PBBFXmlObject. Inside this class the bare name
        /// refers to the field, which is how setPBBFXmlObject assigns to it without this.
        /// </summary>
        private PBBFXmlObject PBBFXmlObject;

        /// <summary>
        /// Two accessor pairs read and write this field:
        /// getPBBFChildXmlObject/setPBBFChildXmlObject and
        /// getpBBFChildXmlObject/setpBBFChildXmlObject, which differ only in letter case. A value
        /// set through either pair is what both getters return.
        /// </summary>
        private PBBFChildXmlObject pBBFChildXmlObject;

        /// <summary>
        /// Declared next to imagetypeobject, but the two are stored and replaced separately.
        /// </summary>
        private ImageCutObject imagecutobject;
        private ImageTypeObject imagetypeobject;

        /// <summary>
        /// Replaced as a whole by setTracingSourcelst. The getter returns that same list object.
        /// </summary>
        private List<TracingSourceObject> tracingSourcelst;

        private EnterpriseObject enterpriseObject;

        //工作日对象
        private List<WorkingdayObject> workingdayInfos;

        //汇率对象
        private List<ExchangeRateObject> exchangeRateInfos;

        //平均交易时间对象
        private AverageJiaoyiObject averageJiaoyiObject;

        //标讯推送对象
        private ChainAnnObject chainAnnObject;

        //标讯推送详细信息对象
        private ChainAnnDetailObject chainAnnDetailObject;

        //预采图
        private List<IndexObject> indexInfos;

        //评分
        private List<JObject> scorelist;

        //印章比对
        private SealObject sealObject;

        //word转pdf
        private ConversionPDFOrWordObject conversionPDFOrWordObject;

        //投标文件形式检查(文件信息对象)
        private TBFileCheckApplyInfoObject tbFileCheckApplyInfoObject;

        //投标文件形式检查(文件对象)
        private List<TBFileCheckApplyInfoObject> tbFileCheckApplyInfoObjects;

        //投标文件形式检查(点测试内容对象)
        private TBFileCheckPointListObject tbFileCheckPointListObject;

        //投标文件形式检查结果集
        private TBFileCheckResultListObject tbFileCheckResultListObject;

        //IDP手机号实名认证
        private IDPPhoneAreaObject idpphoneAreaObject;

        //IDP中标的招标信息
        private IDPBidinfoAwardinfoObject bidinfoAwardinfoObject;

        //IDP统计分析接口
        private IDPStatisticsObject iDPStatisticsObject;

        //IDP工商基本信息接口
        private IDPQxbBasicinfoObject idpQxbBasicinfoObject;

        //IDP-IP信息检查返回结果
        private IDPIPAddressResultObject idpIPAddressResultObject;

        //人脸比对
        private CompareFaceObject compareFaceObject;

        /// <summary>
        /// tpassistBidPFDObject and tpassistBidCalObject each have their own get/set pair, and
        /// neither setter clears or changes the other field.
        /// </summary>
        private TPAssistBidPFDObject tpassistBidPFDObject;

        private TPAssistBidCalObject tpassistBidCalObject;

        //非法字符检查
        private FidCheckFileObject fidCheckFileObject;

        //乱码检查
        private List<GarbledObject> garbledlst;

        //解析标准清单excel
        private BZExcelObject bzExcelObject;

        /// <summary>
        /// Starts a run of fields grouped by stem: a base object plus matching Apply and Result
        /// objects. Each one is a separate reference, so setting one member of a group leaves its
        /// partners as they were.
        /// </summary>
        private ExtractKaiBiaoProcessObject extractKaiBiaoProcessObject;

        private ExtractKaiBiaoProcessApplyObject extractKaiBiaoProcessApplyObject;

        private ExtractKaiBiaoProcessResultObject extractKaiBiaoProcessResultObject;

        /// <summary>
        /// The MatchPingShenItem group follows the same base/Apply/Result pattern. Its Apply and
        /// Result fields are not derived from the base field.
        /// </summary>
        private MatchPingShenItemObject matchPingShenItemObject;

        private MatchPingShenItemApplyObject matchPingShenItemApplyObject;

        private MatchPingShenItemResultObject matchPingShenItemResultObject;

        private ExtractPingBiaoProcessObject extractPingBiaoProcessObject;

        private ExtractPingBiaoProcessApplyObject extractPingBiaoProcessApplyObject;

        private ExtractPingBiaoProcessResultObject extractPingBiaoProcessResultObject;

        /// <summary>
        /// The ExtractZBFileInfo group is stored apart from bzExcelObject. Setting one does not
        /// update the other.
        /// </summary>
        private ExtractZBFileInfoObject extractZBFileInfoObject;

        private ExtractZBFileInfoApplyObject extractZBFileInfoApplyObject;

        private ExtractZBFileInfoResultObject extractZBFileInfoResultObject;

        /// <summary>
        /// This group is declared as Apply, then Result, then base, unlike its neighbours.
        /// Declaration order has no effect on behavior.
        /// </summary>
        private FormatKaiBiaoProcessApplyObject formatKaiBiaoProcessApplyObject;

        private FormatKaiBiaoProcessResultObject formatKaiBiaoProcessResultObject;

        private FormatKaiBiaoProcessObject formatKaiBiaoProcessObject;

        private FormatPingBiaoProcessObject formatPingBiaoProcessObject;

        private FormatPingBiaoProcessApplyObject formatPingBiaoProcessApplyObject;

        private FormatPingBiaoProcessResultObject formatPingBiaoProcessResultObject;

        /// <summary>
        /// A reader that needs the request together with its outcome must fetch the
        /// ExtractPingShenItem Apply and Result fields separately. Nothing ties them together.
        /// </summary>
        private ExtractPingShenItemObject extractPingShenItemObject;

        private ExtractPingShenItemApplyObject extractPingShenItemApplyObject;

        private ExtractPingShenItemResultObject extractPingShenItemResultObject;

        private MatchGongShiObject matchGongShiObject;

        private MatchGongShiApplyObject matchGongShiApplyObject;

        private MatchGongShiResultObject matchGongShiResultObject;

        /// <summary>
        /// These field names are lowercase up to Object, while their accessors are spelled
        /// ExtractTBParts. The accessors near the end of the class are the only link between the
        /// two spellings.
        /// </summary>
        private ExtractTBPartsObject extracttbpartsObject;

        private ExtractTBPartsApplyObject extracttbpartsApplyObject;

        private ExtractTBPartsResultObject extracttbpartsResultObject;




        /**
        * 字符串
        */
        private string AnBiaoYaoQiuResult;


        #region 
        /// <summary>
        /// 按标要求字符结果
        /// </summary>
        /// <returns></returns>
        public string getAnBiaoYaoQiuResult()
        {
            // Returns the string as last stored. It is null if setAnBiaoYaoQiuResult was never
            // called, and an empty string stays distinct from null.
            return AnBiaoYaoQiuResult;
        }
        /// <summary>
        /// 按标要求字符结果
        /// </summary>
        /// <param name="AnBiaoYaoQiuResult"></param>
        public void setAnBiaoYaoQiuResult(string AnBiaoYaoQiuResult)
        {
            // The parameter has the same name as the field, so this. is what makes the assignment
            // reach the field. Without it the parameter would be assigned to itself and the field
            // would stay null.
            this.AnBiaoYaoQiuResult = AnBiaoYaoQiuResult;
        }


        /// <summary>
        /// 基本信息
        /// </summary>
        /// <returns></returns>
        public BaseObject getBaseObject()
        {
           
            // Returns the stored reference itself, so a caller that changes the returned object is
            // changing the one this instance holds.
            return baseObject;
        }
        /// <summary>
        /// 基本信息
        /// </summary>
        /// <param name="baseObject"></param>
        public void setBaseObject(BaseObject baseObject)
        {
            // Replaces any earlier BaseObject without a check. Passing null clears the field.
            this.baseObject = baseObject;
        }


        /// <summary>
        /// 汇率
        /// </summary>
        /// <returns></returns>
        public List<ExchangeRateObject> getExchangeRateInfos()
        {
           
            // Returns the very list that was stored, not a copy, so adding or removing entries
            // through it changes what later callers see.
            return exchangeRateInfos;
        }
        /// <summary>
        /// 汇率
        /// </summary>
        /// <param name="exchangeRateInfos"></param>
        public void setExchangeRateInfos(List<ExchangeRateObject> exchangeRateInfos)
        {
            // Stores the caller's list reference. Later changes the caller makes to that list are
            // reflected here.
            this.exchangeRateInfos = exchangeRateInfos;
        }

        /// <summary>
        /// Returns null until setHeader has been called at least once on this instance.
        /// </summary>
        public MinonorRentarenSHeader getHeader()
        {
            return header;
        }

        /// <summary>
        /// Last write wins: each call overwrites the header reference, and no earlier value is
        /// kept.
        /// </summary>
        public void setHeader(MinonorRentarenSHeader header)
        {
            this.header = header;
        }

        /// <summary>
        /// A caller that loops over the result must handle null, since the field has no
        /// initializer.
        /// </summary>
        public List<SensitiveObject> getSensitivelst()
        {

            return sensitivelst;
        }

        /// <summary>
        /// Accepts an empty list as well as null. The two are kept as given, so readers can tell
        /// "set but empty" from "never set".
        /// </summary>
        public void setSensitivelst(List<SensitiveObject> sensitivelst)
        {
            this.sensitivelst = sensitivelst;
        }

        public List<NegativeInfoObject> getNegativeInfolst()
        {

            return negativeInfolst;
        }

        /// <summary>
        /// The list is taken as is. Duplicate entries are neither removed nor detected.
        /// </summary>
        public void setNegativeInfolst(List<NegativeInfoObject> negativeInfolst)
        {
            this.negativeInfolst = negativeInfolst;
        }

        public List<NegativeObject> getNegativelst()
        {

            return negativelst;
        }

        /// <summary>
        /// Assigning here leaves negativeInfolst and negativeYSHJlst untouched.
        /// </summary>
        public void setNegativelst(List<NegativeObject> negativelst)
        {
            this.negativelst = negativelst;
        }

        public List<NegativeYSHJObject> getNegativeYSHJlst()
        {

            return negativeYSHJlst;
        }

        /// <summary>
        /// Same whole-list replacement as the other list setters. The previous list is simply
        /// dropped from this instance.
        /// </summary>
        public void setNegativeYSHJlst(List<NegativeYSHJObject> negativeYSHJlst)
        {
            this.negativeYSHJlst = negativeYSHJlst;
        }

        public List<ModelTempObject> getModeltemplst()
        {

            return modeltemplst;
        }

        /// <summary>
        /// Passing null clears the field, and getModeltemplst then returns null as well.
        /// </summary>
        public void setModeltemplst(List<ModelTempObject> modeltemplst)
        {
            this.modeltemplst = modeltemplst;
        }

        public OcrCheckObject getOcrCheckObject()
        {
            return ocrCheckObject;
        }

        /// <summary>
        /// Overwrites any earlier OcrCheckObject. Nothing else in the class reads this field.
        /// </summary>
        public void setOcrCheckObject(OcrCheckObject ocrCheckObject)
        {
            this.ocrCheckObject = ocrCheckObject;
        }

        public PDFCheckObject getPdfCheckObject()
        {
            return pdfCheckObject;
        }

        /// <summary>
        /// Stores the reference as given. A PDFCheckObject shared with other code stays shared.
        /// </summary>
        public void setPdfCheckObject(PDFCheckObject pdfCheckObject)
        {
            this.pdfCheckObject = pdfCheckObject;
        }

        public ClusterObject getClusterObject()
        {
            return clusterObject;
        }

        /// <summary>
        /// Independent of the similarity field. The two may be set in either order, or only one of
        /// them.
        /// </summary>
        public void setClusterObject(ClusterObject clusterObject)
        {
            this.clusterObject = clusterObject;
        }


        public SimilarityObject getSimilarityObject()
        {
            return similarityObject;
        }

        /// <summary>
        /// Overwrites the previous SimilarityObject reference, null included.
        /// </summary>
        public void setSimilarityObject(SimilarityObject similarityObject)
        {
            this.similarityObject = similarityObject;
        }



        public List<DanWeiBasicObject> getDanweibasiclst()
        {
            return danweibasiclst;
        }

        /// <summary>
        /// Stores the caller's list reference, so the caller must not reuse that list for other
        /// data while this instance is in use.
        /// </summary>
        public void setDanweibasiclst(List<DanWeiBasicObject> danweibasiclst)
        {
            this.danweibasiclst = danweibasiclst;
        }

        public List<JSGCDanWeiZhongBiaoObject> getJsgcdwzblst()
        {
            return jsgcdwzblst;
        }

        /// <summary>
        /// Replaces the whole list. There is no way here to append to the existing one.
        /// </summary>
        public void setJsgcdwzblst(List<JSGCDanWeiZhongBiaoObject> jsgcdwzblst)
        {
            this.jsgcdwzblst = jsgcdwzblst;
        }

        public List<ZFCGDanWeiZhongBiaoObject> getZfcgdwzblst()
        {
            return zfcgdwzblst;
        }

        /// <summary>
        /// Whole-list replacement, like the JSGC setter above it. The two lists are stored
        /// independently.
        /// </summary>
        public void setZfcgdwzblst(List<ZFCGDanWeiZhongBiaoObject> zfcgdwzblst)
        {
            this.zfcgdwzblst = zfcgdwzblst;
        }

        public List<JSGCContractObject> getJsgccontractlst()
        {
            return jsgccontractlst;
        }

        /// <summary>
        /// The stored list is returned unchanged by getJsgccontractlst, with the same reference.
        /// </summary>
        public void setJsgccontractlst(List<JSGCContractObject> jsgccontractlst)
        {
            this.jsgccontractlst = jsgccontractlst;
        }


        /// <summary>
        /// Returns the field that shares its type's name. Because the bare name resolves to the
        /// field, this returns the stored object, not anything about the type.
        /// </summary>
        public PBBFXmlObject getPBBFXmlObject()
        {
            return PBBFXmlObject;
        }


        /// <summary>
        /// Writes the same field as setpBBFChildXmlObject further down. The later call of the two
        /// is the one whose value remains.
        /// </summary>
        public void setPBBFChildXmlObject(PBBFChildXmlObject pBBFChildXmlObject)
        {
            this.pBBFChildXmlObject = pBBFChildXmlObject;
        }
        /// <summary>
        /// Returns the same field as getpBBFChildXmlObject, so both getters always agree.
        /// </summary>
        public PBBFChildXmlObject getPBBFChildXmlObject()
        {
            return pBBFChildXmlObject;
        }

        public void setPBBFXmlObject(PBBFXmlObject pBBFXmlObject)
        {
            // No this. is needed: the parameter begins with a lowercase p and the field with an
            // uppercase P, and C# is case-sensitive, so the two names stay apart.
            PBBFXmlObject = pBBFXmlObject;
        }

        public ImageCutObject getImagecutobject()
        {
            return imagecutobject;
        }

        /// <summary>
        /// Overwrites any earlier ImageCutObject. imagetypeobject is unaffected.
        /// </summary>
        public void setImagecutobject(ImageCutObject imagecutobject)
        {
            this.imagecutobject = imagecutobject;
        }

        public ImageTypeObject getImagetypeobject()
        {
            return imagetypeobject;
        }

        /// <summary>
        /// Stores the ImageTypeObject reference. Setting it does not touch imagecutobject.
        /// </summary>
        public void setImagetypeobject(ImageTypeObject imagetypeobject)
        {
            this.imagetypeobject = imagetypeobject;
        }

        public List<TracingSourceObject> getTracingSourcelst()
        {
            return tracingSourcelst;
        }

        /// <summary>
        /// Stores the caller's list. No entries are checked or filtered.
        /// </summary>
        public void setTracingSourcelst(List<TracingSourceObject> tracingSourcelst)
        {
            this.tracingSourcelst = tracingSourcelst;
        }

        public EnterpriseObject getEnterpriseObject()
        {
            return enterpriseObject;
        }

        /// <summary>
        /// Overwrites the EnterpriseObject reference, null included.
        /// </summary>
        public void setEnterpriseObject(EnterpriseObject enterpriseObject)
        {
            this.enterpriseObject = enterpriseObject;
        }

        /// <summary>
        /// Returns the same list that setWorkingdayInfos received, so mutations through it are
        /// shared.
        /// </summary>
        public List<WorkingdayObject> getWorkingdayInfos()
        {
            return workingdayInfos;
        }

        /// <summary>
        /// Whole-list replacement. An earlier list is dropped, not merged.
        /// </summary>
        public void setWorkingdayInfos(List<WorkingdayObject> workingdayInfos)
        {
            this.workingdayInfos = workingdayInfos;
        }

        public AverageJiaoyiObject getAverageJiaoyiObject()
        {
            return averageJiaoyiObject;
        }

        /// <summary>
        /// Stores a single object, not a list, so only the latest value is kept.
        /// </summary>
        public void setAverageJiaoyiObject(AverageJiaoyiObject averageJiaoyiObject)
        {
            this.averageJiaoyiObject = averageJiaoyiObject;
        }

        public List<IndexObject> getIndexInfos()
        {
            return indexInfos;
        }

        /// <summary>
        /// Stores the list as given. Empty and null are both allowed and kept distinct.
        /// </summary>
        public void setIndexInfos(List<IndexObject> indexInfos)
        {
            this.indexInfos = indexInfos;
        }

        /// <summary>
        /// Entries are Json.NET JObject values with no fixed shape, so a reader looks up keys
        /// itself. The JObject string indexer returns null for a key that is absent.
        /// </summary>
        public List<JObject> getScorelist()
        {
            return scorelist;
        }

        /// <summary>
        /// The JObject entries are stored by reference, so editing a token inside one after this
        /// call changes what getScorelist later returns.
        /// </summary>
        public void setScorelist(List<JObject> scorelist)
        {
            this.scorelist = scorelist;
        }
        /// <summary>
        /// Lowercase-p twin of getPBBFChildXmlObject. It reads the same field and returns the same
        /// reference.
        /// </summary>
        public PBBFChildXmlObject getpBBFChildXmlObject()
        {
            return pBBFChildXmlObject;
        }

        /// <summary>
        /// Writes the same field as setPBBFChildXmlObject, so mixing the two setters simply keeps
        /// the last value written.
        /// </summary>
        public void setpBBFChildXmlObject(PBBFChildXmlObject pBBFChildXmlObject)
        {
            this.pBBFChildXmlObject = pBBFChildXmlObject;
        }

        public ChainAnnObject getChainAnnObject()
        {
            return chainAnnObject;
        }

        /// <summary>
        /// Stored separately from chainAnnDetailObject. Setting one does not fill in the other.
        /// </summary>
        public void setChainAnnObject(ChainAnnObject chainAnnObject)
        {
            this.chainAnnObject = chainAnnObject;
        }

        public ChainAnnDetailObject getChainAnnDetailObject()
        {
            return chainAnnDetailObject;
        }

        /// <summary>
        /// Replaces any earlier detail object. chainAnnObject is left as it was.
        /// </summary>
        public void setChainAnnDetailObject(ChainAnnDetailObject chainAnnDetailObject)
        {
            this.chainAnnDetailObject = chainAnnDetailObject;
        }

        public SealObject getSealObject()
        {
            return sealObject;
        }

        /// <summary>
        /// Overwrites the SealObject reference, null included.
        /// </summary>
        public void setSealObject(SealObject sealObject)
        {
            this.sealObject = sealObject;
        }


        public ConversionPDFOrWordObject getConversionPDFOrWordObject()
        {
            return conversionPDFOrWordObject;
        }

        /// <summary>
        /// Stores one conversion object. A second call drops the first reference.
        /// </summary>
        public void setConversionPDFOrWordObject(ConversionPDFOrWordObject conversionPDFOrWordObject)
        {
            this.conversionPDFOrWordObject = conversionPDFOrWordObject;
        }

        public TBFileCheckApplyInfoObject getTbFileCheckApplyInfoObject()
        {
            return tbFileCheckApplyInfoObject;
        }

        /// <summary>
        /// This single-object field is separate from the list field tbFileCheckApplyInfoObjects
        /// below, and writing one does not update the other.
        /// </summary>
        public void setTbFileCheckApplyInfoObject(TBFileCheckApplyInfoObject tbFileCheckApplyInfoObject)
        {
            this.tbFileCheckApplyInfoObject = tbFileCheckApplyInfoObject;
        }


        /// <summary>
        /// Returns the list field, not the single object above. A caller wanting both reads them
        /// separately.
        /// </summary>
        public List<TBFileCheckApplyInfoObject> getTbFileCheckApplyInfoObjects()
        {
            return tbFileCheckApplyInfoObjects;
        }

        /// <summary>
        /// Replaces the whole list. The single tbFileCheckApplyInfoObject field keeps whatever it
        /// held.
        /// </summary>
        public void setTbFileCheckApplyInfoObjects(List<TBFileCheckApplyInfoObject> tbFileCheckApplyInfoObjects)
        {
            this.tbFileCheckApplyInfoObjects = tbFileCheckApplyInfoObjects;
        }

        public TBFileCheckPointListObject getTbFileCheckPointListObject()
        {
            return tbFileCheckPointListObject;
        }

        /// <summary>
        /// Overwrites the point-list object. The result-list object is not reset.
        /// </summary>
        public void setTbFileCheckPointListObject(TBFileCheckPointListObject tbFileCheckPointListObject)
        {
            this.tbFileCheckPointListObject = tbFileCheckPointListObject;
        }

        public TBFileCheckResultListObject getTbFileCheckResultListObject()
        {
            return tbFileCheckResultListObject;
        }

        /// <summary>
        /// Stores the result-list object independently of the point-list object, so the two may be
        /// set in either order.
        /// </summary>
        public void setTbFileCheckResultListObject(TBFileCheckResultListObject tbFileCheckResultListObject)
        {
            this.tbFileCheckResultListObject = tbFileCheckResultListObject;
        }

        public IDPPhoneAreaObject getIdpphoneAreaObject()
        {
            return idpphoneAreaObject;
        }
        /// <summary>
        /// Overwrites the phone-area object, null included.
        /// </summary>
        public void setIdpphoneAreaObject(IDPPhoneAreaObject idpphoneAreaObject)
        {
            this.idpphoneAreaObject = idpphoneAreaObject;
        }
        public IDPBidinfoAwardinfoObject getBidinfoAwardinfoObject()
        {
            return bidinfoAwardinfoObject;
        }
        /// <summary>
        /// The field name has no idp prefix while its type does. This accessor pair is the only way
        /// in or out.
        /// </summary>
        public void setBidinfoAwardinfoObject(IDPBidinfoAwardinfoObject bidinfoAwardinfoObject)
        {
            this.bidinfoAwardinfoObject = bidinfoAwardinfoObject;
        }

        /// <summary>
        /// Returns the statistics field. The lowercase i in the method name matches the field's own
        /// spelling.
        /// </summary>
        public IDPStatisticsObject getiDPStatisticsObject()
        {
            return iDPStatisticsObject;
        }

        public void setiDPStatisticsObject(IDPStatisticsObject iDPStatisticsObject)
        {
            this.iDPStatisticsObject = iDPStatisticsObject;
        }

        public IDPQxbBasicinfoObject getIdpQxbBasicinfoObject()
        {
            return idpQxbBasicinfoObject;
        }

        /// <summary>
        /// Overwrites the stored object. No other accessor reads this field.
        /// </summary>
        public void setIdpQxbBasicinfoObject(IDPQxbBasicinfoObject idpQxbBasicinfoObject)
        {
            this.idpQxbBasicinfoObject = idpQxbBasicinfoObject;
        }

        /// <summary>
        /// The getter's name uses IDP in capitals while the field uses idp. Both refer to the same
        /// stored reference.
        /// </summary>
        public IDPIPAddressResultObject getIDPIPAddressResultObject()
        {
            return idpIPAddressResultObject;
        }

        public void setIDPIPAddressResultObject(IDPIPAddressResultObject idpIPAddressResultObject)
        {
            this.idpIPAddressResultObject = idpIPAddressResultObject;
        }
        public CompareFaceObject getCompareFaceObject()
        {
            return compareFaceObject;
        }

        /// <summary>
        /// Overwrites any earlier CompareFaceObject reference.
        /// </summary>
        public void setCompareFaceObject(CompareFaceObject compareFaceObject)
        {
            this.compareFaceObject = compareFaceObject;
        }
        public TPAssistBidPFDObject getTpassistBidPFDObject()
        {
            return tpassistBidPFDObject;
        }

        /// <summary>
        /// Independent of setTpassistBidCalObject. Setting this leaves the Cal field untouched.
        /// </summary>
        public void setTpassistBidPFDObject(TPAssistBidPFDObject tpassistBidPFDObject)
        {
            this.tpassistBidPFDObject = tpassistBidPFDObject;
        }
        public TPAssistBidCalObject getTpassistBidCalObject()
        {
            return tpassistBidCalObject;
        }

        /// <summary>
        /// Overwrites only the Cal field. The PFD field keeps its value.
        /// </summary>
        public void setTpassistBidCalObject(TPAssistBidCalObject tpassistBidCalObject)
        {
            this.tpassistBidCalObject = tpassistBidCalObject;
        }


        public FidCheckFileObject getFidCheckFileObject()
        {
            return fidCheckFileObject;
        }

        /// <summary>
        /// Stores the reference as given. A null argument clears the field.
        /// </summary>
        public void setFidCheckFileObject(FidCheckFileObject fidCheckFileObject)
        {
            this.fidCheckFileObject = fidCheckFileObject;
        }

        /// <summary>
        /// Returns the stored list itself, so changes through it are seen by this instance.
        /// </summary>
        public List<GarbledObject> getGarbledlst()
        {
            return garbledlst;
        }

        /// <summary>
        /// Whole-list replacement, like the other list setters.
        /// </summary>
        public void setGarbledlst(List<GarbledObject> garbledlst)
        {
            this.garbledlst = garbledlst;
        }


        public BZExcelObject getBZExcelObject()
        {
            return bzExcelObject;
        }

        /// <summary>
        /// Stored separately from the ExtractZBFileInfo group, so updating one does not refresh the
        /// other.
        /// </summary>
        public void setBZExcelObject(BZExcelObject bzExcelObject)
        {
            this.bzExcelObject = bzExcelObject;
        }


        /// <summary>
        /// 开标流程抽取
        /// </summary>
        /// <returns></returns>
        public ExtractKaiBiaoProcessObject getExtractKaiBiaoProcessObject()
        {
            // Returns only the base object of its group. The Apply and Result objects have their
            // own getters.
            return extractKaiBiaoProcessObject;
        }
        /// <summary>
        /// 开标流程抽取
        /// </summary>
        /// <param name="extractKaiBiaoProcessObject"></param>
        public void setExtractKaiBiaoProcessObject(ExtractKaiBiaoProcessObject extractKaiBiaoProcessObject)
        {
            // Setting the base object does not clear or replace the Apply or Result object of the
            // same group.
            this.extractKaiBiaoProcessObject = extractKaiBiaoProcessObject;
        }


        /// <summary>
        /// 开标流程抽取（申请）
        /// </summary>
        /// <returns></returns>
        public ExtractKaiBiaoProcessApplyObject getExtractKaiBiaoProcessApplyObject()
        {
            return extractKaiBiaoProcessApplyObject;
        }

        /// <summary>
        /// 开标流程抽取（申请）
        /// </summary>
        /// <param name="extractKaiBiaoProcessApplyObject"></param>
        public void setExtractKaiBiaoProcessApplyObject(ExtractKaiBiaoProcessApplyObject extractKaiBiaoProcessApplyObject)
        {
            // Stores the Apply object alone. The matching Result is not derived from it here.
            this.extractKaiBiaoProcessApplyObject = extractKaiBiaoProcessApplyObject;
        }

        /// <summary>
        /// 开标流程抽取（结果）
        /// </summary>
        /// <returns></returns>
        public ExtractKaiBiaoProcessResultObject getExtractKaiBiaoProcessResultObject()
        {
            return extractKaiBiaoProcessResultObject;
        }

        /// <summary>
        /// 开标流程抽取（结果）
        /// </summary>
        /// <param name="extractKaiBiaoProcessResultObject"></param>
        public void setExtractKaiBiaoProcessResultObject(ExtractKaiBiaoProcessResultObject extractKaiBiaoProcessResultObject)
        {
            // Last write wins, and null clears the Result field.
            this.extractKaiBiaoProcessResultObject = extractKaiBiaoProcessResultObject;
        }

        /// <summary>
        /// 评标流程抽取
        /// </summary>
        /// <returns></returns>
        public ExtractPingBiaoProcessObject getExtractPingBiaoProcessObject()
        {
            return extractPingBiaoProcessObject;
        }
        /// <summary>
        /// 评标流程抽取
        /// </summary>
        /// <param name="extractPingBiaoProcessObject"></param>
        public void setExtractPingBiaoProcessObject(ExtractPingBiaoProcessObject extractPingBiaoProcessObject)
        {
            // Independent of the KaiBiao group above. Setting one group leaves the other as it
            // was.
            this.extractPingBiaoProcessObject = extractPingBiaoProcessObject;
        }


        /// <summary>
        /// 评标流程抽取（申请）
        /// </summary>
        /// <returns></returns>
        public ExtractPingBiaoProcessApplyObject getExtractPingBiaoProcessApplyObject()
        {
            return extractPingBiaoProcessApplyObject;
        }

        /// <summary>
        /// 评标流程抽取（申请）
        /// </summary>
        /// <param name="extractPingBiaoProcessApplyObject"></param>
        public void setExtractPingBiaoProcessApplyObject(ExtractPingBiaoProcessApplyObject extractPingBiaoProcessApplyObject)
        {
            // Overwrites only this group's Apply field.
            this.extractPingBiaoProcessApplyObject = extractPingBiaoProcessApplyObject;
        }

        /// <summary>
        /// 评标流程抽取（结果）
        /// </summary>
        /// <returns></returns>
        public ExtractPingBiaoProcessResultObject getExtractPingBiaoProcessResultObject()
        {
            return extractPingBiaoProcessResultObject;
        }

        /// <summary>
        /// 评标流程抽取（结果）
        /// </summary>
        /// <param name="extractPingBiaoProcessResultObject"></param>
        public void setExtractPingBiaoProcessResultObject(ExtractPingBiaoProcessResultObject extractPingBiaoProcessResultObject)
        {
            // Stores the Result reference, which getExtractPingBiaoProcessResultObject returns as
            // the same object.
            this.extractPingBiaoProcessResultObject = extractPingBiaoProcessResultObject;
        }

        /// <summary>
        /// 解析标准清单文件唯一标识抽取
        /// </summary>
        /// <returns></returns>
        public ExtractZBFileInfoObject getExtractZBFileInfoObject()
        {
            return extractZBFileInfoObject;
        }
        /// <summary>
        /// 解析标准清单文件唯一标识抽取
        /// </summary>
        /// <param name="extractZBFileInfoObject"></param>
        public void setExtractZBFileInfoObject(ExtractZBFileInfoObject extractZBFileInfoObject)
        {
            // Replaces the base object of this group. Its Apply and Result fields are not touched.
            this.extractZBFileInfoObject = extractZBFileInfoObject;
        }


        /// <summary>
        /// 解析标准清单文件唯一标识抽取（申请）
        /// </summary>
        /// <returns></returns>
        public ExtractZBFileInfoApplyObject getExtractZBFileInfoApplyObject()
        {
            return extractZBFileInfoApplyObject;
        }

        /// <summary>
        /// 解析标准清单文件唯一标识抽取（申请）
        /// </summary>
        /// <param name="extractZBFileInfoApplyObject"></param>
        public void setExtractZBFileInfoApplyObject(ExtractZBFileInfoApplyObject extractZBFileInfoApplyObject)
        {
            // Overwrites the Apply object. Passing null clears it.
            this.extractZBFileInfoApplyObject = extractZBFileInfoApplyObject;
        }

        /// <summary>
        /// 解析标准清单文件唯一标识抽取（结果）
        /// </summary>
        /// <returns></returns>
        public ExtractZBFileInfoResultObject getExtractZBFileInfoResultObject()
        {
            return extractZBFileInfoResultObject;
        }

        /// <summary>
        /// 解析标准清单文件唯一标识抽取（结果）
        /// </summary>
        /// <param name="extractZBFileInfoResultObject"></param>
        public void setExtractZBFileInfoResultObject(ExtractZBFileInfoResultObject extractZBFileInfoResultObject)
        {
            // Stores the Result object as given. Nothing here checks that it matches the Apply
            // object.
            this.extractZBFileInfoResultObject = extractZBFileInfoResultObject;
        }

        /// <summary>
        /// 评审要素
        /// </summary>
        /// <returns></returns>
        public ExtractPingShenItemObject getExtractPingShenItemObject()
        {
            return extractPingShenItemObject;
        }
        /// <summary>
        /// 评审要素
        /// </summary>
        /// <param name="extractPingShenItemObject"></param>
        public void setExtractPingShenItemObject(ExtractPingShenItemObject extractPingShenItemObject)
        {
            // Setting the base object leaves this group's Apply and Result fields unchanged.
            this.extractPingShenItemObject = extractPingShenItemObject;
        }


        /// <summary>
        /// 评审要素（申请）
        /// </summary>
        /// <returns></returns>
        public ExtractPingShenItemApplyObject getExtractPingShenItemApplyObject()
        {
            return extractPingShenItemApplyObject;
        }

        /// <summary>
        /// 评审要素（申请）
        /// </summary>
        /// <param name="extractPingShenItemApplyObject"></param>
        public void setExtractPingShenItemApplyObject(ExtractPingShenItemApplyObject extractPingShenItemApplyObject)
        {
            // Overwrites only the Apply field of this group.
            this.extractPingShenItemApplyObject = extractPingShenItemApplyObject;
        }

        /// <summary>
        ///评审要素（结果）
        /// </summary>
        /// <returns></returns>
        public ExtractPingShenItemResultObject getExtractPingShenItemResultObject()
        {
            return extractPingShenItemResultObject;
        }

        /// <summary>
        ///评审要素（结果）
        /// </summary>
        /// <param name="extractPingShenItemResultObject"></param>
        public void setExtractPingShenItemResultObject(ExtractPingShenItemResultObject extractPingShenItemResultObject)
        {
            // Last write wins for the Result field. Earlier values are not kept.
            this.extractPingShenItemResultObject = extractPingShenItemResultObject;
        }


        /// <summary>
        /// 格式化评标流程抽取
        /// </summary>
        /// <returns></returns>
        public FormatPingBiaoProcessObject getFormatPingBiaoProcessObject()
        {
            return formatPingBiaoProcessObject;
        }
        /// <summary>
        /// 格式化评标流程抽取
        /// </summary>
        /// <param name="formatPingBiaoProcessObject"></param>
        public void setFormatPingBiaoProcessObject(FormatPingBiaoProcessObject formatPingBiaoProcessObject)
        {
            // Independent of the FormatKaiBiao group. The two may be set in any order.
            this.formatPingBiaoProcessObject = formatPingBiaoProcessObject;
        }


        /// <summary>
        /// 格式化评标流程抽取（申请）
        /// </summary>
        /// <returns></returns>
        public FormatPingBiaoProcessApplyObject getFormatPingBiaoProcessApplyObject()
        {
            return formatPingBiaoProcessApplyObject;
        }

        /// <summary>
        /// 格式化评标流程抽取（申请）
        /// </summary>
        /// <param name="formatPingBiaoProcessApplyObject"></param>
        public void setFormatPingBiaoProcessApplyObject(FormatPingBiaoProcessApplyObject formatPingBiaoProcessApplyObject)
        {
            // Overwrites only this group's Apply field.
            this.formatPingBiaoProcessApplyObject = formatPingBiaoProcessApplyObject;
        }

        /// <summary>
        /// 格式化评标流程抽取（结果）
        /// </summary>
        /// <returns></returns>
        public FormatPingBiaoProcessResultObject getFormatPingBiaoProcessResultObject()
        {
            return formatPingBiaoProcessResultObject;
        }

        /// <summary>
        /// 格式化评标流程抽取（结果）
        /// </summary>
        /// <param name="formatPingBiaoProcessResultObject"></param>
        public void setFormatPingBiaoProcessResultObject(FormatPingBiaoProcessResultObject formatPingBiaoProcessResultObject)
        {
            // Stores the Result reference. A null argument clears the field.
            this.formatPingBiaoProcessResultObject = formatPingBiaoProcessResultObject;
        }



        /// <summary>
        /// 格式化开标流程抽取（申请）
        /// </summary>
        /// <returns></returns>
        public FormatKaiBiaoProcessApplyObject getFormatKaiBiaoProcessApplyObject()
        {
            return formatKaiBiaoProcessApplyObject;
        }

        /// <summary>
        /// 格式化开标流程抽取（申请）
        /// </summary>
        /// <param name="formatKaiBiaoProcessApplyObject"></param>
        public void setFormatKaiBiaoProcessApplyObject(FormatKaiBiaoProcessApplyObject formatKaiBiaoProcessApplyObject)
        {
            // Although its doc comment is declared first in the group, this setter has no
            // precondition on the base object being set.
            this.formatKaiBiaoProcessApplyObject = formatKaiBiaoProcessApplyObject;
        }

        /// <summary>
        /// 格式化开标流程抽取（结果）
        /// </summary>
        /// <returns></returns>
        public FormatKaiBiaoProcessResultObject getFormatKaiBiaoProcessResultObject()
        {
            return formatKaiBiaoProcessResultObject;
        }

        /// <summary>
        /// 格式化开标流程抽取（结果）
        /// </summary>
        /// <param name="formatKaiBiaoProcessResultObject"></param>
        public void setFormatKaiBiaoProcessResultObject(FormatKaiBiaoProcessResultObject formatKaiBiaoProcessResultObject)
        {
            // Overwrites the Result field only. The Apply and base fields are left as they were.
            this.formatKaiBiaoProcessResultObject = formatKaiBiaoProcessResultObject;
        }

        /// <summary>
        /// 格式化开标流程抽取
        /// </summary>
        /// <returns></returns>
        public FormatKaiBiaoProcessObject getFormatKaiBiaoProcessObject()
        {
            return formatKaiBiaoProcessObject;
        }
        /// <summary>
        /// 格式化开标流程抽取
        /// </summary>
        /// <param name="formatKaiBiaoProcessObject"></param>
        public void setFormatKaiBiaoProcessObject(FormatKaiBiaoProcessObject formatKaiBiaoProcessObject)
        {
            // Replaces the base object of this group, null included.
            this.formatKaiBiaoProcessObject = formatKaiBiaoProcessObject;
        }


        /// <summary>
        /// 评审要素匹配
        /// </summary>
        /// <returns></returns>
        public MatchPingShenItemObject getMatchPingShenItemObject()
        {
            return matchPingShenItemObject;
        }
        /// <summary>
        /// 评审要素匹配
        /// </summary>
        /// <param name="matchPingShenItemObject"></param>
        public void setMatchPingShenItemObject(MatchPingShenItemObject matchPingShenItemObject)
        {
            // Setting the base object does not touch its Apply or Result partner.
            this.matchPingShenItemObject = matchPingShenItemObject;
        }

        /// <summary>
        /// 评审要素匹配（申请）
        /// </summary>
        /// <returns></returns>
        public MatchPingShenItemApplyObject getMatchPingShenItemApplyObject()
        {
            return matchPingShenItemApplyObject;
        }

        /// <summary>
        /// 评审要素匹配（申请）
        /// </summary>
        /// <param name="matchPingShenItemApplyObject"></param>
        public void setMatchPingShenItemApplyObject(MatchPingShenItemApplyObject matchPingShenItemApplyObject)
        {
            // Overwrites only the Apply field. The Result is not computed here.
            this.matchPingShenItemApplyObject = matchPingShenItemApplyObject;
        }

        /// <summary>
        /// 评审要素匹配（结果）
        /// </summary>
        /// <returns></returns>
        public MatchPingShenItemResultObject getMatchPingShenItemResultObject()
        {
            return matchPingShenItemResultObject;
        }

        /// <summary>
        /// 评审要素匹配（结果）
        /// </summary>
        /// <param name="matchPingShenItemResultObject"></param>
        public void setMatchPingShenItemResultObject(MatchPingShenItemResultObject matchPingShenItemResultObject)
        {
            // Stores the Result as given. Nothing checks that it matches the Apply object.
            this.matchPingShenItemResultObject = matchPingShenItemResultObject;
        }

        /// <summary>
        /// 匹配工时
        /// </summary>
        /// <returns></returns>
        public MatchGongShiObject getMatchGongShiObject()
        {
            return matchGongShiObject;
        }
        /// <summary>
        /// 匹配工时
        /// </summary>
        /// <param name="matchGongShiObject"></param>
        public void setMatchGongShiObject(MatchGongShiObject matchGongShiObject)
        {
            // Replaces the base object. The Apply and Result fields of this group are kept.
            this.matchGongShiObject = matchGongShiObject;
        }

        /// <summary>
        /// 匹配工时（申请）
        /// </summary>
        /// <returns></returns>
        public MatchGongShiApplyObject getMatchGongShiApplyObject()
        {
            return matchGongShiApplyObject;
        }

        /// <summary>
        /// 匹配工时（申请）
        /// </summary>
        /// <param name="matchGongShiApplyObject"></param>
        public void setMatchGongShiApplyObject(MatchGongShiApplyObject matchGongShiApplyObject)
        {
            // Overwrites the Apply field only.
            this.matchGongShiApplyObject = matchGongShiApplyObject;
        }

        /// <summary>
        /// 匹配工时（结果）
        /// </summary>
        /// <returns></returns>
        public MatchGongShiResultObject getMatchGongShiResultObject()
        {
            return matchGongShiResultObject;
        }

        /// <summary>
        /// 匹配工时（结果）
        /// </summary>
        /// <param name="matchGongShiResultObject"></param>
        public void setMatchGongShiResultObject(MatchGongShiResultObject matchGongShiResultObject)
        {
            // Last write wins for the Result field, and null clears it.
            this.matchGongShiResultObject = matchGongShiResultObject;
        }

        /// <summary>
        /// 投标文件组成部分抽取
        /// </summary>
        /// <returns></returns>
        public ExtractTBPartsObject getExtractTBPartsObject()
        {
            // Reads the field spelled extracttbpartsObject, which differs in case from the method
            // name.
            return extracttbpartsObject;
        }
        /// <summary>
        /// 投标文件组成部分抽取
        /// </summary>
        /// <param name="ExtractTBPartsObject"></param>
        public void setExtractTBPartsObject(ExtractTBPartsObject ExtractTBPartsObject)
        {
            // The parameter has the same name as its type, ExtractTBPartsObject, while the field
            // is spelled extracttbpartsObject. The difference in case keeps the assignment pointed
            // at the field without this.
            extracttbpartsObject = ExtractTBPartsObject;
        }


        /// <summary>
        /// 投标文件组成部分抽取（申请）
        /// </summary>
        /// <returns></returns>
        public ExtractTBPartsApplyObject getExtractTBPartsApplyObject()
        {
            return extracttbpartsApplyObject;
        }

        /// <summary>
        /// 投标文件组成部分抽取（申请）
        /// </summary>
        /// <param name="ExtractTBPartsApplyObject"></param>
        public void setExtractTBPartsApplyObject(ExtractTBPartsApplyObject ExtractTBPartsApplyObject)
        {
            // Same naming pattern as the setter above: the case difference between the parameter
            // and the field lets the bare assignment reach the field.
            extracttbpartsApplyObject = ExtractTBPartsApplyObject;
        }

        /// <summary>
        /// 投标文件组成部分抽取（结果）
        /// </summary>
        /// <returns></returns>
        public ExtractTBPartsResultObject getExtractTBPartsResultObject()
        {
            return extracttbpartsResultObject;
        }

        /// <summary>
        /// 投标文件组成部分抽取（结果）
        /// </summary>
        /// <param name="ExtractTBPartsResultObject"></param>
        public void setExtractTBPartsResultObject(ExtractTBPartsResultObject ExtractTBPartsResultObject)
        {
            // Overwrites only the Result field of this group. Passing null leaves
            // getExtractTBPartsResultObject returning null.
            extracttbpartsResultObject = ExtractTBPartsResultObject;
        }

        #endregion
    }
}
