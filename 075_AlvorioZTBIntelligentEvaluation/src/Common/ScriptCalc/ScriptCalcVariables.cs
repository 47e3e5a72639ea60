/*
 * Defines named values for expressions: variable pairs a lower-cased name with an object value and
 * its runtime type, and Variables stores them in a Hashtable keyed by name.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    internal struct Commands
    {
        public string command;
        public Token tok;
        public Commands(string cmd, Token tok)
        {
            command = cmd;
            this.tok = tok;
        }

    };
	/// <summary>
	/// variable 的摘要说明。
	/// </summary>
	public class variable
	{
		public variable()
		{

		}
		public variable(string name,object val)
		{
			// Type is set only when val is not null, and later assignments to Val do not update
			// it.
			this.name = name.ToLower();
			this.val = val;
			if(val != null)
			{
				type = val.GetType();
			}
		}
		private string name = "";					//变量名，全部为小写
		public string Name{get{return name;}}
		private object val;							//变量值
		public object Val
		{
			set{val = value;}
			get{return val;}
		}
        private System.Type type;
        public System.Type Type { get { return type; } set { type = value; } }
	}
	/// <summary>
	/// variables 的存储变量对象集合
	/// </summary>
	public class Variables : Hashtable
	{
		public Variables():base(){}
		/// <summary>
		/// The indexer and Remove use the key exactly as given while Add lower-cases it, so lookups
		/// need a lower-case name; a missing key returns null.
		/// </summary>
		public variable this[string name]
		{
			set{base[name] = value;}
			get{return (variable)base[name];}
		}
		public void Add(variable var)
		{
			// Hashtable.Add throws ArgumentException for a duplicate lower-cased name.
			base.Add(var.Name.ToLower(),var);
		}
		public void Remove(string name)
		{
			base.Remove(name);
		}
	}
}
