/*
 * Defines two plain data holders whose properties just read and write private backing fields, with
 * no validation. DwhzItem pairs a column name with a mapping code and a visibility flag. DezcCol
 * carries a calculation method, name, column name, header and visibility flag, and is the element
 * type that ColumnListUi.DezcColList holds.
 */
namespace Alvorio.WPF.ZaoJia.Model
{

    /// <summary>
    /// 单位行中的一项
    /// </summary>
	public partial class DwhzItem
	{
		private string colNameField;

		private string mappingCodeField;

		/// <summary>
		/// Defaults to false, so a new item counts as not visible until set.
		/// </summary>
		private bool visibleField;

		public string ColName
		{
			get
			{
				return this.colNameField;
			}
			set
			{
				this.colNameField = value;
			}
		}

		public string MappingCode
		{
			get
			{
				return this.mappingCodeField;
			}
			set
			{
				this.mappingCodeField = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this.visibleField;
			}
			set
			{
				this.visibleField = value;
			}
		}
	}

	public class DezcCol
	{
		/// <summary>
		/// All string fields stay null until assigned.
		/// </summary>
		private string calculationMethodField;
		private string nameField;
		private string colNameField;
		private string headerField;
		/// <summary>
		/// Defaults to false, like the flag in DwhzItem.
		/// </summary>
		private bool visibleField;

		public string CalculationMethod
		{
			get { return this.calculationMethodField; }
			set { this.calculationMethodField = value; }
		}

		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}

		public string ColName
		{
			get
			{
				return this.colNameField;
			}
			set
			{
				this.colNameField = value;
			}
		}

		public string Header
		{
			get
			{
				return this.headerField;
			}
			set
			{
				this.headerField = value;
			}
		}

		public bool Visible
		{
			get
			{
				return this.visibleField;
			}
			set
			{
				this.visibleField = value;
			}
		}
	}

}
