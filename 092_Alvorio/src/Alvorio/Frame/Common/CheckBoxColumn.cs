using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Alvorio.Frame.Common
{
	/// <summary>
	/// CheckBoxColumn.
	/// </summary>
	public class CheckBoxColumn : ITemplate
	{
		/// <summary>
		/// 字段名称.
		/// </summary>
		private string _strFieldName;

        /// <summary>
        /// 控件ID.
        /// </summary>
        private string _cbId;

        /// <summary>
        /// 控件Text.
        /// </summary>
        private string _cbText;

        /// <summary>
        /// Gets or sets 字段名称.
        /// </summary>
        public string FieldName
        {
            get
            {
                return _strFieldName;
            }

            set
            {
                _strFieldName = value;
            }
        }

        /// <summary>
        /// Gets or sets 控件Text.
        /// </summary>
        public string CheckBoxText
        {
            get
            {
                return _cbText;
            }

            set
            {
                _cbText = value;
            }
        }

        /// <summary>
        /// Gets or sets 控件ID.
        /// </summary>
        public string CheckBoxID
        {
            get
            {
                return _cbId;
            }

            set
            {
                _cbId = value;
            }
        }

        /// <summary>
		/// 构造函数.
		/// 对成员进行初始化。
		/// </summary> 
		public CheckBoxColumn() 
		{
			_strFieldName = string.Empty;
            _cbId = string.Empty;
            _cbText = string.Empty;
		}

        /// <summary>
		/// 通过编程方式创建模板.
		/// 生成控件.
		/// </summary>
		/// <param name="container">容器</param>
		public void InstantiateIn(Control container)
		{
            // The checkbox text is set once here; the ID and checked state are set during data
            // binding for each row.
            CheckBox cb = new CheckBox();
            cb.DataBinding += new EventHandler(BindCheckBoxColumn);
            cb.Text = CheckBoxText;
		    container.Controls.Add(cb);
		}

        /// <summary>
		/// CheckBox 绑定.
		/// </summary>
		/// <param name="sender">控件本身</param>
		/// <param name="e">触发事件参数</param>
		public void BindCheckBoxColumn(Object sender, EventArgs e)
		{
		    CheckBox cb = (CheckBox)sender;
            // Every row gets the same ID; the DataGridItem naming container keeps the rendered
            // client IDs distinct.
            cb.ID = CheckBoxID;

		    // Binding requires a DataGrid whose data source yields DataRowView items, such as a
		    // DataTable or DataView; other containers throw here.
		    DataGridItem di = (DataGridItem)cb.NamingContainer;
		    DataRowView dr = (DataRowView)di.DataItem;
		    try
		    {
		        // A missing column, DBNull or a value that cannot convert to bool leaves the box
		        // unchecked instead of stopping the bind.
		        cb.Checked = Convert.ToBoolean(dr[FieldName]);
		    }
		    catch
		    {
		        cb.Checked = false;
		    }
		}
	}
}
