/*
 * Gathers fourteen Chain-prefixed objects and a list of AttachListObject, each in a private field
 * behind its own get/set pair. The class does no work of its own: callers fill it through the
 * setters and read it back through the getters. There are no checks, no defaults and no links
 * between fields, so each part can be set or left empty independently of the rest.
 */
using Alvorio.Minonor.Api.MinonorSaas.chain.domain;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class EnterpriseList
    {
        /// <summary>
        /// Every field starts null and stays null until its setter runs, so readers must check each
        /// getter's result before use.
        /// </summary>
        private ChainLeaglPersonBase leaglPersonBase;
        private ChainZiZhiInfo zizhi;
        private ChainQualiPersonBase qualiPerson;
        private ChainEnterpriseFinance enterpriseFinance;
        private ChainInfoDisclosure disclosure;
        private ChainCreditEvaluation evaluation;
        private ChainPunishinfoPerson punishInfoPerson;
        private ChainCertInfo certInfo;
        private ChainBlackList blacklist;
        private ChainAwardInfo awardInfo;
        private ChainUnitAchievements unitAchievement;
        /// <summary>
        /// E11, E13 and E18 are three distinct field types; each is stored apart from
        /// leaglPersonBase, and setting one leaves the others untouched.
        /// </summary>
        private ChainLeaglPersonBaseE11 leaglPersonBaseE11;
        private ChainLeaglPersonBaseE13 leaglPersonBaseE13;
        private ChainLeaglPersonBaseE18 leaglPersonBaseE18;
        /// <summary>
        /// The list is held by reference: setAttachListObjects keeps the caller's list and
        /// getAttachListObjects hands back that same list, so adding to it from outside changes
        /// this object.
        /// </summary>
        private List<AttachListObject> attachListObjects;

        /// <summary>
        /// Returns whatever was last set, or null.
        /// </summary>
        public ChainLeaglPersonBase getLeaglPersonBase()
        {
            return leaglPersonBase;
        }

        public void setLeaglPersonBase(ChainLeaglPersonBase leaglPersonBase)
        {
            this.leaglPersonBase = leaglPersonBase;
        }

        public ChainZiZhiInfo getZizhi()
        {
            return zizhi;
        }

        public void setZizhi(ChainZiZhiInfo zizhi)
        {
            this.zizhi = zizhi;
        }

        /// <summary>
        /// The accessor pairs follow a different order from the field declarations; the E11 to E18
        /// pairs come straight after zizhi.
        /// </summary>
        public ChainLeaglPersonBaseE11 getLeaglPersonBaseE11()
        {
            return leaglPersonBaseE11;
        }

        public void setLeaglPersonBaseE11(ChainLeaglPersonBaseE11 leaglPersonBaseE11)
        {
            this.leaglPersonBaseE11 = leaglPersonBaseE11;
        }

        public ChainLeaglPersonBaseE13 getLeaglPersonBaseE13()
        {
            return leaglPersonBaseE13;
        }

        public void setLeaglPersonBaseE13(ChainLeaglPersonBaseE13 leaglPersonBaseE13)
        {
            this.leaglPersonBaseE13 = leaglPersonBaseE13;
        }

        public ChainLeaglPersonBaseE18 getLeaglPersonBaseE18()
        {
            return leaglPersonBaseE18;
        }

        public void setLeaglPersonBaseE18(ChainLeaglPersonBaseE18 leaglPersonBaseE18)
        {
            this.leaglPersonBaseE18 = leaglPersonBaseE18;
        }

        /// <summary>
        /// Like every getter here, returns the stored reference, not a copy, so changes to the
        /// returned object show in this object too.
        /// </summary>
        public ChainAwardInfo getAwardInfo()
        {
            return awardInfo;
        }

        public void setAwardInfo(ChainAwardInfo awardInfo)
        {
            this.awardInfo = awardInfo;
        }

        public ChainBlackList getBlacklist()
        {
            return blacklist;
        }

        public void setBlacklist(ChainBlackList blacklist)
        {
            this.blacklist = blacklist;
        }

        public ChainInfoDisclosure getDisclosure()
        {
            return disclosure;
        }

        public void setDisclosure(ChainInfoDisclosure disclosure)
        {
            this.disclosure = disclosure;
        }

        public ChainUnitAchievements getUnitAchievement()
        {
            return unitAchievement;
        }

        public void setUnitAchievement(ChainUnitAchievements unitAchievement)
        {
            this.unitAchievement = unitAchievement;
        }

        public ChainEnterpriseFinance getEnterpriseFinance()
        {
            return enterpriseFinance;
        }

        public void setEnterpriseFinance(ChainEnterpriseFinance enterpriseFinance)
        {
            this.enterpriseFinance = enterpriseFinance;
        }

        public ChainCertInfo getCertInfo()
        {
            return certInfo;
        }

        public void setCertInfo(ChainCertInfo certInfo)
        {
            this.certInfo = certInfo;
        }

        public ChainPunishinfoPerson getPunishInfoPerson()
        {
            return punishInfoPerson;
        }

        public void setPunishInfoPerson(ChainPunishinfoPerson punishInfoPerson)
        {
            this.punishInfoPerson = punishInfoPerson;
        }

        public ChainCreditEvaluation getEvaluation()
        {
            return evaluation;
        }

        public void setEvaluation(ChainCreditEvaluation evaluation)
        {
            this.evaluation = evaluation;
        }

        /// <summary>
        /// The qualiPerson pair is declared near the end, although its field is third.
        /// </summary>
        public ChainQualiPersonBase getQualiPerson()
        {
            return qualiPerson;
        }

        public void setQualiPerson(ChainQualiPersonBase qualiPerson)
        {
            this.qualiPerson = qualiPerson;
        }

        public List<AttachListObject> getAttachListObjects()
        {
            return attachListObjects;
        }

        /// <summary>
        /// Accepts null, which makes getAttachListObjects return null rather than an empty list.
        /// </summary>
        public void setAttachListObjects(List<AttachListObject> attachListObjects)
        {
            this.attachListObjects = attachListObjects;
        }
    }
}
