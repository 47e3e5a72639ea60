using Alvorio.Minonor.Api.MinonorSaas.chain.domain;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    /// <summary>
    /// One company's records gathered into a single object, one per kind plus an attachment list.
    /// Every member starts null and stays null until its setter runs, so each part must be checked
    /// before use.
    /// </summary>
    public class EnterpriseList
    {

        /// <summary>
        /// 法人信息
        /// </summary>
        private ChainLeaglPersonBase leaglPersonBase;

        /// <summary>
        /// 资质信息
        /// </summary>
        private ChainZiZhiInfo zizhi;

        /// <summary>
        /// 经办人信息
        /// </summary>
        private ChainLeaglPersonBaseE11 leaglPersonBaseE11;

        /// <summary>
        /// 股东信息
        /// </summary>
        private ChainLeaglPersonBaseE13 leaglPersonBaseE13;

        /// <summary>
        /// 监事信息
        /// </summary>
        private ChainLeaglPersonBaseE18 leaglPersonBaseE18;

        /// <summary>
        /// 荣誉信息
        /// </summary>
        private ChainAwardInfo awardInfo;

        /// <summary>
        /// 失信被执行人
        /// </summary>
        private ChainBlackList blacklist;

        /// <summary>
        /// 行政处罚
        /// </summary>
        private ChainInfoDisclosure disclosure;

        /// <summary>
        /// 业绩信息
        /// </summary>
        private ChainUnitAchievements unitAchievement;

        /// <summary>
        /// 资产信息
        /// </summary>
        private ChainEnterpriseFinance enterpriseFinance;

        /// <summary>
        /// 资格证书
        /// </summary>
        private ChainCertInfo certInfo;

        /// <summary>
        /// 安全生产考核信息
        /// </summary>
        private ChainPunishinfoPerson punishInfoPerson;

        /// <summary>
        /// 信用评价
        /// </summary>
        private ChainCreditEvaluation evaluation;

        /// <summary>
        /// 人员类别信息
        /// </summary>
        private ChainQualiPersonBase qualiPerson;

        /// <summary>
        /// 附件信息
        /// </summary>
        private List<AttachListObject> attachListObjects;


        /// <summary>
        /// 附件信息
        /// </summary>
        /// <returns></returns>
        public List<AttachListObject> getAttachListObjects()
        {
            // Returns the held list itself, not a copy, so adding or removing items through it
            // changes this object. Null if never set, which is not the same as an empty list.
            return attachListObjects;
        }

        /// <summary>
        /// 附件信息
        /// </summary>
        /// <param name="attachListObjects"> </param>
        public void setAttachListObjects(List<AttachListObject> attachListObjects)
        {
            // Keeps the caller's list by reference; later changes to that list show here, and
            // passing null clears the attachments.
            this.attachListObjects = attachListObjects;
        }


        /// <summary>
        /// 法人信息
        /// </summary>
        /// <returns></returns>
        public ChainLeaglPersonBase getLeaglPersonBase()
        {
            return leaglPersonBase;
        }

        /// <summary>
        /// 法人信息
        /// </summary>
        /// <param name="leaglPersonBase"> </param>
        public void setLeaglPersonBase(ChainLeaglPersonBase leaglPersonBase)
        {
            // Replaces the whole record; nothing is merged with a record set earlier, and null
            // clears it.
            this.leaglPersonBase = leaglPersonBase;
        }

        /// <summary>
        /// 资质信息
        /// </summary>
        /// <returns></returns>
        public ChainZiZhiInfo getZizhi()
        {
            // Returns the stored object, so edits made through it change this record.
            return zizhi;
        }

        /// <summary>
        /// 资质信息
        /// </summary>
        /// <param name="zizhi"> </param>
        public void setZizhi(ChainZiZhiInfo zizhi)
        {
            this.zizhi = zizhi;
        }

        /// <summary>
        /// 经办人信息
        /// </summary>
        /// <returns></returns>
        public ChainLeaglPersonBaseE11 getLeaglPersonBaseE11()
        {
            // The E11, E13 and E18 records are separate types in separate fields; setting one
            // never fills another.
            return leaglPersonBaseE11;
        }

        /// <summary>
        /// 经办人信息
        /// </summary>
        /// <param name="leaglPersonBaseE11"> </param>
        public void setLeaglPersonBaseE11(ChainLeaglPersonBaseE11 leaglPersonBaseE11)
        {
            this.leaglPersonBaseE11 = leaglPersonBaseE11;
        }

        /// <summary>
        /// 股东信息
        /// </summary>
        /// <returns></returns>
        public ChainLeaglPersonBaseE13 getLeaglPersonBaseE13()
        {
            return leaglPersonBaseE13;
        }

        /// <summary>
        /// 股东信息
        /// </summary>
        /// <param name="leaglPersonBaseE13"> </param>
        public void setLeaglPersonBaseE13(ChainLeaglPersonBaseE13 leaglPersonBaseE13)
        {
            this.leaglPersonBaseE13 = leaglPersonBaseE13;
        }

        /// <summary>
        /// 监事信息
        /// </summary>
        /// <returns></returns>
        public ChainLeaglPersonBaseE18 getLeaglPersonBaseE18()
        {
            return leaglPersonBaseE18;
        }

        /// <summary>
        /// 监事信息
        /// </summary>
        /// <param name="leaglPersonBaseE18"> </param>
        public void setLeaglPersonBaseE18(ChainLeaglPersonBaseE18 leaglPersonBaseE18)
        {
            this.leaglPersonBaseE18 = leaglPersonBaseE18;
        }

        /// <summary>
        /// 荣誉信息
        /// </summary>
        /// <returns></returns>
        public ChainAwardInfo getAwardInfo()
        {
            return awardInfo;
        }

        /// <summary>
        /// 荣誉信息
        /// </summary>
        /// <param name="awardInfo"> </param>
        public void setAwardInfo(ChainAwardInfo awardInfo)
        {
            this.awardInfo = awardInfo;
        }

        /// <summary>
        /// 失信被执行人
        /// </summary>
        /// <returns></returns>
        public ChainBlackList getBlacklist()
        {
            // Null means only that no record was set; this type holds nothing to tell that apart
            // from an empty result.
            return blacklist;
        }

        /// <summary>
        /// 失信被执行人
        /// </summary>
        /// <param name="blacklist"> </param>
        public void setBlacklist(ChainBlackList blacklist)
        {
            this.blacklist = blacklist;
        }

        /// <summary>
        /// 行政处罚
        /// </summary>
        /// <returns></returns>
        public ChainInfoDisclosure getDisclosure()
        {
            // Adding a record kind means a field plus a matching get and set method, like this
            // pair.
            return disclosure;
        }

        /// <summary>
        /// 行政处罚
        /// </summary>
        /// <param name="disclosure">行政处罚</param>
        public void setDisclosure(ChainInfoDisclosure disclosure)
        {
            this.disclosure = disclosure;
        }

        /// <summary>
        /// 业绩信息
        /// </summary>
        /// <returns></returns>
        public ChainUnitAchievements getUnitAchievement()
        {
            return unitAchievement;
        }

        /// <summary>
        /// 业绩信息
        /// </summary>
        /// <param name="unitAchievement"> </param>
        public void setUnitAchievement(ChainUnitAchievements unitAchievement)
        {
            this.unitAchievement = unitAchievement;
        }

        /// <summary>
        /// 资产信息
        /// </summary>
        /// <returns></returns>
        public ChainEnterpriseFinance getEnterpriseFinance()
        {
            return enterpriseFinance;
        }

        /// <summary>
        /// 资产信息
        /// </summary>
        /// <param name="enterpriseFinance"> </param>
        public void setEnterpriseFinance(ChainEnterpriseFinance enterpriseFinance)
        {
            // The reference is stored as passed, so if one object is given to two instances, a
            // change through either shows in both.
            this.enterpriseFinance = enterpriseFinance;
        }

        /// <summary>
        /// 资格证书
        /// </summary>
        /// <returns></returns>
        public ChainCertInfo getCertInfo()
        {
            return certInfo;
        }

        /// <summary>
        /// 资格证书
        /// </summary>
        /// <param name="certInfo"> </param>
        public void setCertInfo(ChainCertInfo certInfo)
        {
            this.certInfo = certInfo;
        }

        /// <summary>
        /// 安全生产考核信息
        /// </summary>
        /// <returns></returns>
        public ChainPunishinfoPerson getPunishInfoPerson()
        {
            return punishInfoPerson;
        }

        /// <summary>
        /// 安全生产考核信息
        /// </summary>
        /// <param name="punishInfoPerson"> </param>
        public void setPunishInfoPerson(ChainPunishinfoPerson punishInfoPerson)
        {
            this.punishInfoPerson = punishInfoPerson;
        }

        /// <summary>
        /// 信用评价
        /// </summary>
        /// <returns></returns>
        public ChainCreditEvaluation getEvaluation()
        {
            return evaluation;
        }

        /// <summary>
        /// 信用评价
        /// </summary>
        /// <param name="evaluation"> </param>
        public void setEvaluation(ChainCreditEvaluation evaluation)
        {
            this.evaluation = evaluation;
        }

        /// <summary>
        /// 人员类别信息
        /// </summary>
        /// <returns></returns>
        public ChainQualiPersonBase getQualiPerson()
        {
            // Getters never create a default object; a record that was never set yields null to
            // every reader.
            return qualiPerson;
        }

        /// <summary>
        /// 人员类别信息
        /// </summary>
        /// <param name="qualiPerson"> </param>
        public void setQualiPerson(ChainQualiPersonBase qualiPerson)
        {
            this.qualiPerson = qualiPerson;
        }


    }
}
