/*
 * Event arguments pairing a CostItem list, listRcjMx, with an EnumThOrFs value, both as public
 * fields.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
public class ZgjgjpEventArgs : EventArgs
{
		public List<CostItem> listRcjMx;

		public EnumThOrFs enumThOrFs;
		public ZgjgjpEventArgs()
		{
		}
}
}
