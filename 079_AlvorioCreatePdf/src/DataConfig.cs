/*
 * Describes one node in a tree of PDF table layout settings built on iTextSharp fonts. Each node
 * holds header text, width, alignment, spans, a string dictionary of extra values and delegates
 * that turn Dwgc or QingBiaoData records into cell text or yes/no decisions. Child nodes sit in
 * Columns and Rows, and Parent links let a child inherit fonts it does not set itself.
 */
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Text;

namespace Alvorio.CreatePdf
{
	class DataConfig
	{
		public iTextSharp.text.Font _ContentFont;
		public iTextSharp.text.Font _HeaderFont;
		public Dictionary<string, string> DicData { get; set; }
		public string DataType { get; set; }
		public bool isSubTable { get; set; }
		public float[] ColWidths { get; set; }

		public string Header { get; set; }
		public float Width { get; set; }

		public int HeaderRows = 0;

		public int HeaderhAlign { get; set; }
		public int HeadervAlign { get; set; }

		public int hAlign { get; set; }
		public int vAlign { get; set; }

		public int RowSpan { get; set; }
		public int ColSpan { get; set; }
		public bool ResetColumns { get; set; }

		public bool CreateHeader { get; set; }

		public bool hasInitial = false;

		public DataConfig Parent;
		public iTextSharp.text.Font ContentFont
		{
			// A null local font walks up the Parent chain, and the result is still null if no
			// ancestor sets one.
			get { return (this._ContentFont == null && this.Parent != null) ? this.Parent.ContentFont : this._ContentFont; }
			set { this._ContentFont = value; }
		}

		public iTextSharp.text.Font HeaderFont
		{
			get { return (this._HeaderFont == null && this.Parent != null) ? this.Parent.HeaderFont : this._HeaderFont; }
			set { this._HeaderFont = value; }
		}

		public iTextSharp.text.Font AutoFont
		{
			get
			{
				string fontType;
				// HeaderFont is chosen only when DicData has "FontType" equal to exactly "Header";
				// a missing key or any other value gives ContentFont.
				if (this.DicData.TryGetValue("FontType", out fontType))
				{
					if (fontType == "Header") return this.HeaderFont;
				}
				return this.ContentFont;
			}
		}

		public Func<Dwgc, string> Binding_Xm { get; set; }
		public Func<QingBiaoData, string> Binding { get; set; }
		public Func<Dwgc, bool> isEnable_Xm { get; set; }
		public Func<QingBiaoData, bool> isEnable { get; set; }
		public Func<Dwgc, bool> RowBind_Xm { get; set; }
		public Func<QingBiaoData, bool> RowBind { get; set; }
		public Func<Dwgc, bool> ColBind_Xm { get; set; }
		public Func<QingBiaoData, bool> ColBind { get; set; }

		public string ItemSource { get; set; }
		public string ItemSourceEx { get; set; }

		public List<DataConfig> Columns { get; set; }
		public List<DataConfig> Rows { get; set; }

		public int? CellBorder { get; set; }
		public bool isSimple { get; set; }

		public DataConfig()
		{
			Width = 1f;
			DataType = "";
			Header = "";
			// The default splits on commas into four empty fields rather than being empty.
			ItemSource = ",,,";
			ItemSourceEx = "";
			// These collections start empty rather than null, so AutoFont, ToString and callers
			// can use them without null checks.
			DicData = new Dictionary<string, string>();
			Columns = new List<DataConfig>();
			Rows = new List<DataConfig>();
		}
		public override string ToString()
		{
			StringBuilder output = new StringBuilder();
			output.AppendLine("Header:" + Header);
			output.AppendLine("ItemSource:" + ItemSource);
			string value = null;
			// TryGetValue sets value to null when a key is missing, so that line shows its label
			// with nothing after it.
			DicData.TryGetValue("Data", out value);
			output.AppendLine("Data:" + value);
			DicData.TryGetValue("CalData", out value);
			output.AppendLine("CalData:" + value);
			return output.ToString();
		}
	}
}
