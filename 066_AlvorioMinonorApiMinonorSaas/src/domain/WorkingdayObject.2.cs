/*
 * Holds a date string and two int flags; the fields are public, so code can bypass the accessors
 * entirely.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class WorkingdayObject
    {
        public String wDate;
        /// <summary>
        /// Plain ints, not bools: nothing limits them to 0 and 1, and both default to 0.
        /// </summary>
        public int isWorkingday;
        public int isWeekend;

        public String getwDate()
        {
            return wDate;
        }

        public void setwDate(String wDate)
        {
            this.wDate = wDate;
        }

        public int getIsWorkingday()
        {
            return isWorkingday;
        }

        public void setIsWorkingday(int isWorkingday)
        {
            this.isWorkingday = isWorkingday;
        }

        public int getIsWeekend()
        {
            return isWeekend;
        }

        public void setIsWeekend(int isWeekend)
        {
            this.isWeekend = isWeekend;
        }
    }
}
