/*
 * Carries a year and month as strings, set through the two-argument constructor or the setters;
 * the parameterless constructor leaves both null.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class WorkingdayRequest
    {
        public WorkingdayRequest()
        {
        }
        /// <summary>
        /// Stores the arguments as given, with no numeric parsing or range check, so any text is
        /// accepted.
        /// </summary>
        public WorkingdayRequest(String Year, String Month)
        {
            this.Year = Year;
            this.Month = Month;
        }

        private String Year;
        private String Month;

        public String getYear()
        {
            return Year;
        }

        public void setYear(String year)
        {
            Year = year;
        }

        public String getMonth()
        {
            return Month;
        }

        public void setMonth(String month)
        {
            Month = month;
        }
    }
}
