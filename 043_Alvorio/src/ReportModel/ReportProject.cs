/*
 * Holds one report project's descriptive strings and its list of sections as filled in by the XML
 * reader, with no checks of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ReportModel
{
	internal class ReportProject
	{
		public string ProjectType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.projectType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.projectType = value;
			}
		}
		public string BiaoDuanType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.biaoDuanType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.biaoDuanType = value;
			}
		}
		public string DQInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dqInfo;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dqInfo = value;
			}
		}
		public string Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.version;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.version = value;
			}
		}
		/// <summary>
		/// Returns the stored list itself, so callers that add to it change this project; it is
		/// null until SetSections is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<ReportSection> GetSections()
		{
			return this.sections;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSections(List<ReportSection> value)
		{
			this.sections = value;
		}
		private string projectType;
		private string biaoDuanType;
		private string dqInfo;
		private string version;
		/// <summary>
		/// Has no initializer, so a new project has no section list until one is set.
		/// </summary>
		private List<ReportSection> sections;
	}
}
