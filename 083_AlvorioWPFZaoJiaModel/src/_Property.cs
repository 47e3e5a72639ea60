/*
 * Holds one code, name, string value and optional level as a serializable record, and can produce
 * a shallow copy of itself so callers can edit the copy without touching the original.
 */
using System;
using Alvorio.WPF.ZaoJia.Model;
using Models = Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Interface;
using GclZaojiaAPI.ServiceManager;
using GclZaojiaAPI.ServiceManagerV2;
using GclZaojiaAPI.ServiceManagerV3;
using System.ComponentModel.DataAnnotations;

namespace Alvorio.WPF.ZaoJia.Model
{
	 /// <summary>
    /// 表_Property的实体类
	/// </summary>
	[Serializable]
	public partial class  _Property
	{
        ///<summary>
        /// 编码
        ///</summary>
        public string ItemCode 
         {
             get;set;
         }
        ///<summary>
        /// 名称
        ///</summary>
        public string ItemName 
         {
             get;set;
         }
        ///<summary>
        /// 值
        ///</summary>
        public string Value 
         {
             get;set;
         }
        ///<summary>
        /// 类别
        ///</summary>
        public int? Level 
         {
             // Nullable, so a record can exist with no level set.
             get;set;
         }
        ///<summary>
        /// 复制
        ///</summary>
        public _Property Clone()
         {
             // MemberwiseClone makes a shallow copy; for the string and int? properties declared
             // here, setting a property on the copy leaves the original unchanged.
             return (_Property)this.MemberwiseClone();
         }
    }
}
