/*
 * Holds one help entry as five plain get/set values (a code, name, path, page and a visibility
 * flag) with no validation, so strings start null.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
	public class HelpItem
	{
		private string code;

		private string name;

		/// <summary>
		/// Defaults to false until a caller assigns it.
		/// </summary>
		private bool visible;

		private string path;

		private string page;

		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				visible = value;
			}
		}

		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public string Page
		{
			get
			{
				return page;
			}
			set
			{
				page = value;
			}
		}
	}
}
