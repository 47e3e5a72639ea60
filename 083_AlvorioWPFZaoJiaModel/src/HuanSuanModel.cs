/*
 * Wraps a UnReDataEx entry and an integer ysid so they can be serialized. After deserialization,
 * if the entry's PreValue is a non-empty byte array, ProIni.ReverseIntHuffman runs on it and its
 * output replaces PreValue.
 */
using Alvorio.WPF.ZaoJia.Common.Print;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Alvorio.WPF.ZaoJia.Model
{
	[Serializable]
	public class HuanSuanModel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HuanSuanModel(UnReDataEx _data, int _ysid)
		{
			this.data = _data;
			this.ysid = _ysid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnDeserialized]
		public void OnDeser(StreamingContext sc)
		{
			if (this.data != null && this.data.PreValue is byte[] && ((byte[])this.data.PreValue).Length > 0)
			{
				ProIni.ReverseIntHuffman((byte[])this.data.PreValue, out this.data.PreValue);
			}
		}

		public UnReDataEx data;

		public int ysid;

		public int ResourceId;
	}
}
