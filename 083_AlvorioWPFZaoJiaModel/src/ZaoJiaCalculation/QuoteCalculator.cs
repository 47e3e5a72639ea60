/*
 * Holds decimal cost and amount fields next to loosely typed object slots, and fills itself from
 * the first row of a ZaoJia_Property's DB table. The constructor, ApplyProperty and
 * RefreshProperty follow the same steps: stop on a null argument or an empty table, take row 0,
 * read sixteen named columns and pass them with the property object to LoadProperty, converting
 * only isRequired to an int first. Later rows of the table are never read here.
 */
using System;
using System.Data;
using System.ComponentModel.DataAnnotations;
using Alvorio.WPF.ZaoJia.Common.EntLibContrib.DbHelper;


namespace ZaoJiaCalculation
{
    internal partial class QuoteCalculator
    {
        #region model
        public object Context;
        /// <summary>
        /// These amounts are decimal, so sums keep exact base-ten digits, and each starts at zero
        /// until something assigns it.
        /// </summary>
        public decimal MaterialCost;
        public decimal LaborCost;
        public decimal EquipmentCost;
        public decimal ManagementFee;
        public decimal Profit;
        public decimal Tax;
        public decimal TotalAmount;
        public decimal ContingencyAmount;
        public decimal SubtotalAmount;
        public decimal DiscountAmount;
        public decimal NetAmount;
        private decimal roundingAmount;
        private decimal profitRate;
        private decimal taxRate;
        private object remark;
        private object category;
        private int sequence;
        public object Owner;
        public object Parent;
        public object Items;
        public object Tag;
        public object Source;
        public object Target;
        public object Reference;
        public object Extra;
        public int Level;
        public object Data;

        /// <summary>
        /// A null property or a table with no rows returns before anything is loaded and leaves
        /// every field at its default; otherwise every listed column must exist, because the
        /// DataRow indexer throws on an unknown column name.
        /// </summary>
        public QuoteCalculator(Alvorio.WPF.ZaoJia.Model.ZaoJia_Property zaoJia_Property)
        {
            if (zaoJia_Property == null)
                return;
            if (zaoJia_Property.DB.Rows.Count == 0)
                return;
            DataRow dataRow = zaoJia_Property.DB.Rows[0];
            // isRequired is the only column converted before the call, so a DBNull there makes
            // Convert.ToInt32 throw, while the other fifteen columns go through as raw objects,
            // DBNull included.
            LoadProperty(zaoJia_Property, dataRow["PropertyID"], dataRow["PropertyType"], dataRow["Text"], dataRow["ExplainText"], dataRow["Value"], dataRow["DefaultValue"], dataRow["TipText"], dataRow["ControlType"], dataRow["DataType"], dataRow["MinValue"], dataRow["MaxValue"], dataRow["DecimalPlace"], dataRow["StringMaxLength"], dataRow["ReadMode"], dataRow["RowIndex"], Convert.ToInt32(dataRow["isRequired"]));
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="zaoJia_Property"></param>
        public void ApplyProperty(Alvorio.WPF.ZaoJia.Model.ZaoJia_Property zaoJia_Property)
        {
            // Runs the constructor's guards and load on an existing instance, so a later call
            // passes another property's first row to LoadProperty.
            if (zaoJia_Property == null)
                return;
            if (zaoJia_Property.DB.Rows.Count == 0)
                return;
            DataRow dataRow = zaoJia_Property.DB.Rows[0];
            LoadProperty(zaoJia_Property, dataRow["PropertyID"], dataRow["PropertyType"], dataRow["Text"], dataRow["ExplainText"], dataRow["Value"], dataRow["DefaultValue"], dataRow["TipText"], dataRow["ControlType"], dataRow["DataType"], dataRow["MinValue"], dataRow["MaxValue"], dataRow["DecimalPlace"], dataRow["StringMaxLength"], dataRow["ReadMode"], dataRow["RowIndex"], Convert.ToInt32(dataRow["isRequired"]));
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="zaoJia_Property"></param>
        public void RefreshProperty(Alvorio.WPF.ZaoJia.Model.ZaoJia_Property zaoJia_Property)
        {
            // Same body as ApplyProperty, so both give the same result for the same input.
            if (zaoJia_Property == null)
                return;
            if (zaoJia_Property.DB.Rows.Count == 0)
                return;
            DataRow dataRow = zaoJia_Property.DB.Rows[0];
            LoadProperty(zaoJia_Property, dataRow["PropertyID"], dataRow["PropertyType"], dataRow["Text"], dataRow["ExplainText"], dataRow["Value"], dataRow["DefaultValue"], dataRow["TipText"], dataRow["ControlType"], dataRow["DataType"], dataRow["MinValue"], dataRow["MaxValue"], dataRow["DecimalPlace"], dataRow["StringMaxLength"], dataRow["ReadMode"], dataRow["RowIndex"], Convert.ToInt32(dataRow["isRequired"]));
        }


        #endregion Model
    }
}
