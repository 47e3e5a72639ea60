/*
 * Plain data holder for one EpListBox row. It carries the text that is painted and shown in the
 * tooltip, a Process state that picks the row's icon, and a free Tag; ToString returns the text.
 */
using System;
using System.ComponentModel;

namespace TalreNex.Controls
{
	public class EpListBoxItem : IDisposable
	{
		private EpListBoxProcessType process;

		private object _tag;

		private string text;

		public EpListBoxProcessType Process
		{
			get
			{
				return this.process;
			}
			set
			{
				this.process = value;
			}
		}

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
		/// Only drops the Tag reference; nothing else is released.
		/// </summary>
		public void Dispose()
		{
			this._tag = null;
		}
	}
}
