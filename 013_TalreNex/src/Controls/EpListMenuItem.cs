/*
 * Plain data holder for one EpListMenu row: its display text, which ToString also returns, and a
 * free Tag.
 */
using System;
using System.ComponentModel;

namespace TalreNex.Controls
{
	public class EpListMenuItem : IDisposable
	{
		private object _tag;

		private string text;

		[Bindable(true), Localizable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), TypeConverter(typeof(StringConverter))]
		public object Tag
		{
			get
			{
				return this._tag;
			}
			set
			{
				this._tag = value;
			}
		}

		[Localizable(true)]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public override string ToString()
		{
			return this.text;
		}

		/// <summary>
		/// Releases nothing but the Tag reference.
		/// </summary>
		public void Dispose()
		{
			this._tag = null;
		}
	}
}
