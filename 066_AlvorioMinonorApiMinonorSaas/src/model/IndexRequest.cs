/*
 * Carries one private string, isproject, set via the one-argument constructor or setIsproject; the
 * parameterless constructor leaves it null.
 */
using Newtonsoft.Json;
using System;
using System.Web;


namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class IndexRequest
    {
        private String isproject;


        public IndexRequest() { }

        /// <summary>
        /// Stores the argument as given, with no check.
        /// </summary>
        public IndexRequest(String isproject)
        {
            this.isproject = isproject;
        }

        //isproject
        public String getIsproject() 
        {
            return isproject;
        }

        public void setIsproject(String isproject) 
        {
            this.isproject = isproject;
        }
    }
}
