using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class WorkingdayRequest
    {
        /// <summary>
        /// Leaves Year and Month null until the setters run.
        /// </summary>
        public WorkingdayRequest()
        { }

        /// <summary>
        /// The parameters share the field names, so the this. prefix is what reaches the fields.
        /// Without it, each parameter would be assigned to itself and both fields would stay null.
        /// </summary>
        public WorkingdayRequest(String Year, String Month)
        {
            this.Year = Year;
            this.Month = Month;
        }

        /// <summary>
        /// Held as text with no parsing or range check, so any string is stored as given.
        /// </summary>
        private String Year;

        public String getYear()
        {
            return Year;
        }

        public void setYear(String year)
        {
            Year = year;
        }




        private String Month;

        public String getMonth()
        {
            return Month;
        }

        public void setMonth(String month)
        {
            Month = month;
        }


    }


    /// <summary>
    /// 工作日对象
    /// </summary>
    public class WorkingdayObject
    {
        /// <summary>
        /// 日期
        /// </summary>
        public String wDate;
        /// <summary>
        /// 是否工作日 1:工作日, 0:非工作日
        /// </summary>
        public int isWorkingday;

        /// <summary>
        /// 是否节假日 1:节假日,0:非节假日
        /// </summary>
        public int isWeekend;

        /// <summary>
        /// 工作日日期
        /// </summary>
        /// <returns></returns>
        public String getwDate()
        {
            // The public fields and these accessors use the same storage. A new object reports 0
            // for both flags, which per the field comments means a non-working day and not a
            // holiday.
            return wDate;
        }

        /// <summary>
        /// 工作日日期
        /// </summary>
        /// <param name="wDate"></param>
        public void setwDate(String wDate)
        {
            this.wDate = wDate;
        }

        /// <summary>
        /// 是否是工作日
        /// </summary>
        /// <returns></returns>
        public int getIsWorkingday()
        {
            return isWorkingday;
        }

        /// <summary>
        /// 是否是工作日
        /// </summary>
        /// <param name="isWorkingday"></param>
        public void setIsWorkingday(int isWorkingday)
        {
            this.isWorkingday = isWorkingday;
        }

        /// <summary>
        /// 是否是周末
        /// </summary>
        /// <returns></returns>
        public int getIsWeekend()
        {
            // Returns the field documented above as 1 for a holiday. Nothing here limits the value
            // to 0 or 1.
            return isWeekend;
        }

        /// <summary>
        /// 是否是周末
        /// </summary>
        /// <param name="isWeekend"></param>
        public void setIsWeekend(int isWeekend)
        {
            this.isWeekend = isWeekend;
        }
    }
}
