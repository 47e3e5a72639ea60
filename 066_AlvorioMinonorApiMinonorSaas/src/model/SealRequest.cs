/*
 * Holds the options for one request as plain data: a file URL, three flags named needSeal,
 * needSign and needPersonSeal, and three groups of four integers, each group named as a left-up
 * and a right-down X/Y pair. Every value is exposed twice, as a public auto-property and as a
 * Java-style get/set method pair that reads or writes that same property, so both routes always
 * see the same value. The constructor starts every flag at false and every integer at 0 and leaves
 * fileurl unset. No member checks or relates the values, so corner order, ranges and agreement
 * between a flag and its coordinates are up to the caller.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model {
    public class SealRequest {
        /// <summary>
        /// The constructor does not set this, so it is null on a new instance, and neither the
        /// property nor setFileurl rejects null or empty text.
        /// </summary>
        public string fileurl {
            get;
            set;
        }

        public bool needSeal {
            get;
            set;
        }
        public bool needSign {
            get;
            set;
        }
        public bool needPersonSeal {
            get;
            set;
        }

        /// <summary>
        /// No code compares the left-up pair with the right-down pair, so any int, negative
        /// included, is stored as given, and all four stay 0 unless set, whatever needSeal holds.
        /// </summary>
        public int sealLeftUpX {
            get;
            set;
        }
        public int sealLeftUpY {
            get;
            set;
        }
        public int sealRightDownX {
            get;
            set;
        }
        public int sealRightDownY {
            get;
            set;
        }

        /// <summary>
        /// The sign group follows the seal group's pattern but is stored separately, so setting one
        /// group never changes the other.
        /// </summary>
        public int signLeftUpX {
            get;
            set;
        }
        public int signLeftUpY {
            get;
            set;
        }
        public int signRightDownX {
            get;
            set;
        }
        public int signRightDownY {
            get;
            set;
        }


        /// <summary>
        /// The personSeal group is a third independent set of four ints, unrelated by code to
        /// needPersonSeal.
        /// </summary>
        public int personSealLeftUpX {
            get;
            set;
        }
        public int personSealLeftUpY {
            get;
            set;
        }
        public int personSealRightDownX {
            get;
            set;
        }
        public int personSealRightDownY {
            get;
            set;
        }


        /// <summary>
        /// Each assignment repeats the default C# already gives a bool or int, so a new instance
        /// reads the same with or without this body.
        /// </summary>
        public SealRequest() {
            needSeal = false;
            needSign = false;
            needPersonSeal = false;

            sealLeftUpX = 0;
            sealLeftUpY = 0;
            sealRightDownX = 0;
            sealRightDownY = 0;

            signLeftUpX = 0;
            signLeftUpY = 0;
            signRightDownX = 0;
            signRightDownY = 0;

            personSealLeftUpX = 0;
            personSealLeftUpY = 0;
            personSealRightDownX = 0;
            personSealRightDownY = 0;

        }

        /// <summary>
        /// Each get/set method below goes through the matching auto-property, so a value set by
        /// property is returned by the method and the other way round.
        /// </summary>
        public string getFileurl() {
            return fileurl;
        }

        public void setFileurl(string fileurl) {
            this.fileurl = fileurl;
        }

        public bool getNeedSeal() {
            return needSeal;
        }

        public void setNeedSeal(bool needSeal) {
            this.needSeal = needSeal;
        }

        public bool getNeedSign() {
            return needSign;
        }

        public void setNeedSign(bool needSign) {
            this.needSign = needSign;
        }



        /// <summary>
        /// The getter for needPersonSeal is named isNeedPersonSeal, not getNeedPersonSeal like the
        /// other two flags, so callers must use this name.
        /// </summary>
        public bool isNeedPersonSeal() {
            return needPersonSeal;
        }

        public void setNeedPersonSeal(bool needPersonSeal) {
            this.needPersonSeal = needPersonSeal;
        }

        public int getSealLeftUpX() {
            return sealLeftUpX;
        }

        public void setSealLeftUpX(int sealLeftUpX) {
            this.sealLeftUpX = sealLeftUpX;
        }

        public int getSealLeftUpY() {
            return sealLeftUpY;
        }

        public void setSealLeftUpY(int sealLeftUpY) {
            this.sealLeftUpY = sealLeftUpY;
        }

        public int getSealRightDownX() {
            return sealRightDownX;
        }

        public void setSealRightDownX(int sealRightDownX) {
            this.sealRightDownX = sealRightDownX;
        }

        public int getSealRightDownY() {
            return sealRightDownY;
        }

        public void setSealRightDownY(int sealRightDownY) {
            this.sealRightDownY = sealRightDownY;
        }

        public int getSignLeftUpX() {
            return signLeftUpX;
        }

        public void setSignLeftUpX(int signLeftUpX) {
            this.signLeftUpX = signLeftUpX;
        }

        public int getSignLeftUpY() {
            return signLeftUpY;
        }

        public void setSignLeftUpY(int signLeftUpY) {
            this.signLeftUpY = signLeftUpY;
        }

        public int getSignRightDownX() {
            return signRightDownX;
        }

        public void setSignRightDownX(int signRightDownX) {
            this.signRightDownX = signRightDownX;
        }

        public int getSignRightDownY() {
            return signRightDownY;
        }

        public void setSignRightDownY(int signRightDownY) {
            this.signRightDownY = signRightDownY;
        }

        public int getPersonSealLeftUpX() {
            return personSealLeftUpX;
        }

        public void setPersonSealLeftUpX(int personSealLeftUpX) {
            this.personSealLeftUpX = personSealLeftUpX;
        }

        public int getPersonSealLeftUpY() {
            return personSealLeftUpY;
        }

        public void setPersonSealLeftUpY(int personSealLeftUpY) {
            this.personSealLeftUpY = personSealLeftUpY;
        }

        public int getPersonSealRightDownX() {
            return personSealRightDownX;
        }

        public void setPersonSealRightDownX(int personSealRightDownX) {
            this.personSealRightDownX = personSealRightDownX;
        }

        public int getPersonSealRightDownY() {
            return personSealRightDownY;
        }

        public void setPersonSealRightDownY(int personSealRightDownY) {
            this.personSealRightDownY = personSealRightDownY;
        }



    }
}
