using System;
using System.Data;
using Alvorio.WPF.ZaoJia.Model;
using Xunit;
using ZaoJiaCalculation;

namespace GalnoRiaCore.Tests
{
    public class QuoteCalculatorTests
    {
        private static readonly string[] Columns =
        {
            "PropertyID", "PropertyType", "Text", "ExplainText", "Value", "DefaultValue", "TipText", "ControlType",
            "DataType", "MinValue", "MaxValue", "DecimalPlace", "StringMaxLength", "ReadMode", "RowIndex", "isRequired"
        };

        private static ZaoJia_Property Unit()
        {
            var unit = new ZaoJia_Property { Mc = "unit 1" };
            foreach (var c in Columns)
                unit.DB.Columns.Add(c, typeof(object));
            return unit;
        }

        private static void AddRow(ZaoJia_Property unit, object id, object value, object rowIndex, object isRequired)
        {
            var r = unit.DB.NewRow();
            r["PropertyID"] = id;
            r["Value"] = value;
            r["DefaultValue"] = "0";
            r["RowIndex"] = rowIndex;
            r["isRequired"] = isRequired;
            unit.DB.Rows.Add(r);
        }

        [Fact]
        public void Quote_TakesTheFirstPropertyRowOfTheUnit()
        {
            var unit = Unit();
            AddRow(unit, "Glf", "1250.50", 3, 1);
            AddRow(unit, "Lr", "800", 4, 0);

            var quote = new QuoteCalculator(unit);

            Assert.Same(unit, quote.Context);
            Assert.Equal("Glf", quote.Tag);
            Assert.Equal("1250.50", quote.Data);
            Assert.Equal(3, quote.Level);
            Assert.Equal(0m, quote.TotalAmount);
        }

        [Fact]
        public void Quote_OfAUnitWithNoPropertyRows_HoldsNothing()
        {
            var quote = new QuoteCalculator(Unit());

            Assert.Null(quote.Context);
            Assert.Null(quote.Data);
            Assert.Equal(0m, quote.NetAmount);
        }

        [Fact]
        public void Quote_RefusesARowWithoutItsRequiredFlag()
        {
            var unit = Unit();
            AddRow(unit, "Glf", "1", 0, DBNull.Value);

            Assert.Throws<InvalidCastException>(() => new QuoteCalculator(unit));
        }
    }
}
