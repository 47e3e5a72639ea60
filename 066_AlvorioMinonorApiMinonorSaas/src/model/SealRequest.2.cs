/*
 * Describes one request as a file url, three on/off flags and three rectangles, each rectangle
 * given by a left-up and a right-down corner in int coordinates. Every value is a public
 * auto-property, and the get/set methods below only read or write those same properties, so both
 * routes share one state. Flags start false and every coordinate starts at 0, so an instance built
 * with the empty constructor asks for nothing and all three rectangles collapse to the single
 * point (0,0).
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class SealRequest
    {
        public string fileurl { get; set; }
      
        /// <summary>
        /// needSeal, needSign and needPersonSeal are independent; turning one on does not fill or
        /// check its rectangle, so a flag can be true while its corners are still 0.
        /// </summary>
        public Boolean needSeal { get; set; } = false;

        public Boolean needSign { get; set; } = false;

        public Boolean needPersonSeal { get; set; } = false;

       
        /// <summary>
        /// The seal rectangle spans from (sealLeftUpX, sealLeftUpY) to (sealRightDownX,
        /// sealRightDownY); for example corners (100, 200) and (300, 260) give a box 200 wide and
        /// 60 tall, and nothing here ensures the right-down corner lies past the left-up one.
        /// </summary>
        public int sealLeftUpX { get; set; } = 0;
 
        public int sealLeftUpY { get; set; } = 0;
 
        public int sealRightDownX { get; set; } = 0;
 
        public int sealRightDownY { get; set; } = 0;
   
        /// <summary>
        /// The sign rectangle follows the same left-up/right-down layout with its own four
        /// coordinates, unrelated to the seal ones.
        /// </summary>
        public int signLeftUpX { get; set; } = 0;

        public int signLeftUpY { get; set; } = 0;
  
        public int signRightDownX { get; set; } = 0;

        public int signRightDownY { get; set; } = 0;
 
        /// <summary>
        /// The person-seal rectangle uses the same layout; negative values are accepted since int
        /// allows them and no setter checks range.
        /// </summary>
        public int personSealLeftUpX { get; set; } = 0;
     
        public int personSealLeftUpY { get; set; } = 0;
     
        public int personSealRightDownX { get; set; } = 0;

       
        public int personSealRightDownY { get; set; } = 0;
      
        /// <summary>
        /// Leaves every property at its initializer: fileurl null, flags false, coordinates 0.
        /// </summary>
        public SealRequest() {}

        public string getFileurl()
        {
            return fileurl;
        }

        public void setFileurl(string fileurl)
        {
            this.fileurl = fileurl;
        }

        public Boolean getNeedSeal()
        {
            return needSeal;
        }

        public void setNeedSeal(Boolean needSeal)
        {
            this.needSeal = needSeal;
        }

        public Boolean getNeedSign()
        {
            return needSign;
        }

        public void setNeedSign(Boolean needSign)
        {
            this.needSign = needSign;
        }

        public Boolean isNeedPersonSeal()
        {
            return needPersonSeal;
        }

        public void setNeedPersonSeal(Boolean needPersonSeal)
        {
            this.needPersonSeal = needPersonSeal;
        }

        public int getSealLeftUpX()
        {
            return sealLeftUpX;
        }

        public void setSealLeftUpX(int sealLeftUpX)
        {
            this.sealLeftUpX = sealLeftUpX;
        }

        public int getSealLeftUpY()
        {
            return sealLeftUpY;
        }

        public void setSealLeftUpY(int sealLeftUpY)
        {
            this.sealLeftUpY = sealLeftUpY;
        }

        public int getSealRightDownX()
        {
            return sealRightDownX;
        }

        public void setSealRightDownX(int sealRightDownX)
        {
            this.sealRightDownX = sealRightDownX;
        }

        public int getSealRightDownY()
        {
            return sealRightDownY;
        }

        public void setSealRightDownY(int sealRightDownY)
        {
            this.sealRightDownY = sealRightDownY;
        }

        public int getSignLeftUpX()
        {
            return signLeftUpX;
        }

        public void setSignLeftUpX(int signLeftUpX)
        {
            this.signLeftUpX = signLeftUpX;
        }

        public int getSignLeftUpY()
        {
            return signLeftUpY;
        }

        public void setSignLeftUpY(int signLeftUpY)
        {
            this.signLeftUpY = signLeftUpY;
        }

        public int getSignRightDownX()
        {
            return signRightDownX;
        }

        public void setSignRightDownX(int signRightDownX)
        {

            this.signRightDownX = signRightDownX;
        }

        public int getSignRightDownY()
        {
            return signRightDownY;
        }

        public void setSignRightDownY(int signRightDownY)
        {
            this.signRightDownY = signRightDownY;
        }

        public int getPersonSealLeftUpX()
        {
            return personSealLeftUpX;
        }

        public void setPersonSealLeftUpX(int personSealLeftUpX)
        {
            this.personSealLeftUpX = personSealLeftUpX;
        }

        public int getPersonSealLeftUpY()
        {
            return personSealLeftUpY;
        }

        public void setPersonSealLeftUpY(int personSealLeftUpY)
        {
            this.personSealLeftUpY = personSealLeftUpY;
        }

        public int getPersonSealRightDownX()
        {
            return personSealRightDownX;
        }

        public void setPersonSealRightDownX(int personSealRightDownX)
        {

            this.personSealRightDownX = personSealRightDownX;
        }

        public int getPersonSealRightDownY()
        {
            return personSealRightDownY;
        }

        public void setPersonSealRightDownY(int personSealRightDownY)
        {
            this.personSealRightDownY = personSealRightDownY;
        }
    }
}
