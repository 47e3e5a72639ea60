/*
 * Gathers one header and many optional result slots, some single objects and some lists, into one
 * container that is passed around as a unit. Each slot is a private field with a getter and setter
 * that return or store the reference as is, with no checks and no copying. There is no
 * constructor, so every slot reads null until its setter is called, and a caller reading any part
 * must expect null for parts that were never filled. The pBBFChildXmlObject field has two accessor
 * pairs that differ only in the case of the leading letter, and both pairs read and write that
 * same field.
 */
using System.Collections.Generic;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas
{
    public class MinonorRentarenSObject
    {
        /// <summary>
        /// Nothing here creates a header, so it stays null until setHeader is called, even though a
        /// header built by its own constructor already has code and text seeded.
        /// </summary>
        private MinonorRentarenSHeader header;

        /// <summary>
        /// This list and the other list slots are stored by reference, so one list instance can be
        /// shared between this container and whoever passed it in.
        /// </summary>
        private List<SensitiveObject> sensitivelst;

        private List<NegativeInfoObject> negativeInfolst;

        private List<NegativeObject> negativelst;

        private List<ModelTempObject> modeltemplst;

        private OcrCheckObject ocrCheckObject; //ocr校验类

        private PDFCheckObject pdfCheckObject;

        private ClusterObject clusterObject;

        private SimilarityObject similarityObject;

        private List<DanWeiBasicObject> danweibasiclst;

        private List<JSGCDanWeiZhongBiaoObject> jsgcdwzblst;

        private List<ZFCGDanWeiZhongBiaoObject> zfcgdwzblst;

        private List<JSGCContractObject> jsgccontractlst;

        private PBBFXmlObject pBBFXmlObject;

        private PBBFChildXmlObject pBBFChildXmlObject;

        private ImageCutObject imagecutobject;

        private ImageTypeObject imagetypeobject;

        private List<TracingSourceObject> tracingSourcelst;

        private EnterpriseObject enterpriseObject;

        private List<WorkingdayObject> workingdayInfos;

        private List<ExchangeRateObject> exchangeRateInfos;

        private AverageJiaoyiObject averageJiaoyiObject;

        private List<IndexObject> indexInfos;

        /// <summary>
        /// Holds raw Newtonsoft JObject entries rather than a typed class, so readers pull values
        /// out by key themselves and this class gives no shape to what each entry contains.
        /// </summary>
        private List<Newtonsoft.Json.Linq.JObject> scorelist;

        private ChainAnnObject chainAnnObject;

        private ChainAnnDetailObject chainAnnDetailObject;

        private SealObject sealObject;//印章检测类

        private ConversionPDFOrWordObject conversionPDFOrWordObject;


        /// <summary>
        /// A single apply-info object that is kept apart from the list in the next field; setting
        /// one leaves the other unchanged, so both can be filled, one, or neither.
        /// </summary>
        private TBFileCheckApplyInfoObject tbFileCheckApplyInfoObject;
        /// <summary>
        /// A list of the same type as the single field above, with its own accessor pair that has a
        /// plural name.
        /// </summary>
        private List<TBFileCheckApplyInfoObject> tbFileCheckApplyInfoObjects;

        private TBFileCheckPointListObject tbFileCheckPointListObject;

        private TBFileCheckResultListObject tbFileCheckResultListObject;

        /// <summary>
        /// Returns the stored list itself, not a copy, so adding to it or clearing it changes what
        /// this container holds.
        /// </summary>
        public List<ExchangeRateObject> getExchangeRateInfos()
        {
            return exchangeRateInfos;
        }

        public void setExchangeRateInfos(List<ExchangeRateObject> exchangeRateInfos)
        {
            // Stores the caller's reference; later changes the caller makes to that list show up
            // here, and passing null clears the slot.
            this.exchangeRateInfos = exchangeRateInfos;
        }

        public MinonorRentarenSHeader getHeader()
        {
            return header;
        }

        /// <summary>
        /// Replaces any earlier header; the old header object is not changed, only this container
        /// stops pointing at it.
        /// </summary>
        public void setHeader(MinonorRentarenSHeader header)
        {
            this.header = header;
        }

        public List<SensitiveObject> getSensitivelst()
        {
            return sensitivelst;
        }

        public void setSensitivelst(List<SensitiveObject> sensitivelst)
        {
            this.sensitivelst = sensitivelst;
        }

        public List<NegativeInfoObject> getNegativeInfolst()
        {
            return negativeInfolst;
        }

        public void setNegativeInfolst(List<NegativeInfoObject> negativeInfolst)
        {
            this.negativeInfolst = negativeInfolst;
        }


        public List<NegativeObject> getNegativelst()
        {
            return negativelst;
        }

        /// <summary>
        /// Like every setter here, this accepts null and does not merge with a list already stored;
        /// the new reference fully replaces the old one.
        /// </summary>
        public void setNegativelst(List<NegativeObject> negativelst)
        {
            this.negativelst = negativelst;
        }

        public List<ModelTempObject> getModeltemplst()
        {
            return modeltemplst;
        }

        public void setModeltemplst(List<ModelTempObject> modeltemplst)
        {
            this.modeltemplst = modeltemplst;
        }

        /// <summary>
        /// Returns null until setOcrCheckObject has been called.
        /// </summary>
        public OcrCheckObject getOcrCheckObject()
        {
            return ocrCheckObject;
        }

        public void setOcrCheckObject(OcrCheckObject ocrCheckObject)
        {
            this.ocrCheckObject = ocrCheckObject;
        }
        public PDFCheckObject getPdfCheckObject()
        {
            return pdfCheckObject;
        }

        public void setPdfCheckObject(PDFCheckObject pdfCheckObject)
        {
            this.pdfCheckObject = pdfCheckObject;
        }

        /// <summary>
        /// These accessors use the same get/set pattern as the rest; only the brace layout differs
        /// from the methods above.
        /// </summary>
        public ClusterObject getClusterObject() {
            return clusterObject;
        }

        public void setClusterObject(ClusterObject clusterObject) {
            this.clusterObject = clusterObject;
        }

        public SimilarityObject getSimilarityObject() {
            return similarityObject;
        }

        public void setSimilarityObject(SimilarityObject similarityObject) {
            this.similarityObject = similarityObject;
        }


        public List<DanWeiBasicObject> getDanweibasiclst() {
            return danweibasiclst;
        }

        public void setDanweibasiclst(List<DanWeiBasicObject> danweibasiclst) {
            this.danweibasiclst = danweibasiclst;
        }


        public List<JSGCDanWeiZhongBiaoObject> getJsgcdwzblst() {
            return jsgcdwzblst;
        }

        public void setJsgcdwzblst(List<JSGCDanWeiZhongBiaoObject> jsgcdwzblst) {
            this.jsgcdwzblst = jsgcdwzblst;
        }

        public List<ZFCGDanWeiZhongBiaoObject> getZfcgdwzblst() {
            return zfcgdwzblst;
        }

        public void setZfcgdwzblst(List<ZFCGDanWeiZhongBiaoObject> zfcgdwzblst) {
            this.zfcgdwzblst = zfcgdwzblst;
        }

        public List<JSGCContractObject> getJsgccontractlst() {
            return jsgccontractlst;
        }

        public void setJsgccontractlst(List<JSGCContractObject> jsgccontractlst) {
            this.jsgccontractlst = jsgccontractlst;
        }



        /// <summary>
        /// Reads the parent XML slot; its matching setter comes after the child accessors below.
        /// </summary>
        public PBBFXmlObject getPBBFXmlObject() {
            return pBBFXmlObject;
        }

        /// <summary>
        /// Writes the same field as setpBBFChildXmlObject, so either name may be used and whichever
        /// call runs last decides the stored value.
        /// </summary>
        public void setPBBFChildXmlObject(PBBFChildXmlObject pBBFChildXmlObject) {
            this.pBBFChildXmlObject = pBBFChildXmlObject;
        }
        /// <summary>
        /// Reads the same field as getpBBFChildXmlObject; both return the same reference.
        /// </summary>
        public PBBFChildXmlObject getPBBFChildXmlObject()
        {
            return pBBFChildXmlObject;
        }
        /// <summary>
        /// Setter for the parent XML slot read by getPBBFXmlObject; it does not touch the child
        /// slot.
        /// </summary>
        public void setPBBFXmlObject(PBBFXmlObject pBBFXmlObject) {
            this.pBBFXmlObject = pBBFXmlObject;
        }

        public ImageCutObject getImagecutobject() {
            return imagecutobject;
        }

        public void setImagecutobject(ImageCutObject imagecutobject) {
            this.imagecutobject = imagecutobject;
        }

        public ImageTypeObject getImagetypeobject() {
            return imagetypeobject;
        }

        public void setImagetypeobject(ImageTypeObject imagetypeobject) {
            this.imagetypeobject = imagetypeobject;
        }

        public List<TracingSourceObject> getTracingSourcelst() {
            return tracingSourcelst;
        }

        public void setTracingSourcelst(List<TracingSourceObject> tracingSourcelst) {
            this.tracingSourcelst = tracingSourcelst;
        }

        public EnterpriseObject getEnterpriseObject() {
            return enterpriseObject;
        }

        public void setEnterpriseObject(EnterpriseObject enterpriseObject) {
            this.enterpriseObject = enterpriseObject;
        }


        public List<WorkingdayObject> getWorkingdayInfos() {
            return workingdayInfos;
        }

        public void setWorkingdayInfos(List<WorkingdayObject> workingdayInfos) {
            this.workingdayInfos = workingdayInfos;
        }

        /// <summary>
        /// Single object slot, null until its setter runs.
        /// </summary>
        public AverageJiaoyiObject getAverageJiaoyiObject() {
            return averageJiaoyiObject;
        }

        public void setAverageJiaoyiObject(AverageJiaoyiObject averageJiaoyiObject) {
            this.averageJiaoyiObject = averageJiaoyiObject;
        }

        public List<IndexObject> getIndexInfos() {
            return indexInfos;
        }

        public void setIndexInfos(List<IndexObject> indexInfos) {
            this.indexInfos = indexInfos;
        }

        /// <summary>
        /// Returns the JObject list as stored, or null if setScorelist was never called; an empty
        /// list and a missing list are different states.
        /// </summary>
        public List<Newtonsoft.Json.Linq.JObject> getScorelist() {
            return scorelist;
        }

        public void setScorelist(List<Newtonsoft.Json.Linq.JObject> scorelist) {
            this.scorelist = scorelist;
        }

        /// <summary>
        /// The lower-case p variant of getPBBFChildXmlObject; both read one field.
        /// </summary>
        public PBBFChildXmlObject getpBBFChildXmlObject() {
            return pBBFChildXmlObject;
        }

        /// <summary>
        /// The lower-case p variant of setPBBFChildXmlObject; a call through either name overwrites
        /// what the other stored.
        /// </summary>
        public void setpBBFChildXmlObject(PBBFChildXmlObject pBBFChildXmlObject) {
            this.pBBFChildXmlObject = pBBFChildXmlObject;
        }

        public ChainAnnObject getChainAnnObject() {
            return chainAnnObject;
        }

        public void setChainAnnObject(ChainAnnObject chainAnnObject) {
            this.chainAnnObject = chainAnnObject;
        }

        public ChainAnnDetailObject getChainAnnDetailObject() {
            return chainAnnDetailObject;
        }

        public void setChainAnnDetailObject(ChainAnnDetailObject chainAnnDetailObject) {
            this.chainAnnDetailObject = chainAnnDetailObject;
        }

        public SealObject getSealObject() {
            return sealObject;
        }

        public void setSealObject(SealObject sealObject) {
            this.sealObject = sealObject;
        }

        public ConversionPDFOrWordObject getConversionPDFOrWordObject() {
            return conversionPDFOrWordObject;
        }

        public void setConversionPDFOrWordObject(ConversionPDFOrWordObject conversionPDFOrWordObject) {
            this.conversionPDFOrWordObject = conversionPDFOrWordObject;
        }

        /// <summary>
        /// Reads only the single apply-info field; it never looks into the list held by
        /// tbFileCheckApplyInfoObjects.
        /// </summary>
        public TBFileCheckApplyInfoObject getTbFileCheckApplyInfoObject() {
            return tbFileCheckApplyInfoObject;
        }

        public void setTbFileCheckApplyInfoObject(TBFileCheckApplyInfoObject tbFileCheckApplyInfoObject) {
            this.tbFileCheckApplyInfoObject = tbFileCheckApplyInfoObject;
        }

        public List<TBFileCheckApplyInfoObject> getTbFileCheckApplyInfoObjects() {
            return tbFileCheckApplyInfoObjects;
        }

        /// <summary>
        /// Stores the list reference; the single apply-info field is left as it was.
        /// </summary>
        public void setTbFileCheckApplyInfoObjects(List<TBFileCheckApplyInfoObject> tbFileCheckApplyInfoObjects) {
            this.tbFileCheckApplyInfoObjects = tbFileCheckApplyInfoObjects;
        }

        public TBFileCheckPointListObject getTbFileCheckPointListObject() {
            return tbFileCheckPointListObject;
        }

        public void setTbFileCheckPointListObject(TBFileCheckPointListObject tbFileCheckPointListObject) {
            this.tbFileCheckPointListObject = tbFileCheckPointListObject;
        }

        /// <summary>
        /// Null until setTbFileCheckResultListObject is called, like the point-list slot above.
        /// </summary>
        public TBFileCheckResultListObject getTbFileCheckResultListObject() {
            return tbFileCheckResultListObject;
        }

        public void setTbFileCheckResultListObject(TBFileCheckResultListObject tbFileCheckResultListObject) {
            this.tbFileCheckResultListObject = tbFileCheckResultListObject;
        }
    }
}
