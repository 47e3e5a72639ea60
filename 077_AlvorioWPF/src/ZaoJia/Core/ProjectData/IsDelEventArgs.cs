/*
 * Event arguments carrying a single integer, exposed as the lowercase index property, which
 * defaults to zero.
 */
using System;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
public class IsDelEventArgs : EventArgs
{
		private int indexValue;

		public int index
		{
			get
			{
			    return indexValue;
			}
			set
			{
				indexValue = value;
			}
		}
		public IsDelEventArgs()
		{
		}
}
}
