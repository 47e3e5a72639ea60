// Own code written for the build: the choice types, cached fields and number helpers of another version's
// project-information grid (ZaoJia_GC_Gcxx), which no part holds. The grid takes its choices (pricing method, status,
// tax method, calculation mode, tax region, category, work kind) as classes: a shared list of entries (MyEnum, or
// the list a category names) matched by text, or an entry picked by its number; the built model has them as enums
// of other members (083's EnumCzzt, MyEnumCzzt …, used so by the built ZaoJia_Gc_Xmxx beside it). So they are written
// here nested in the grid, where they shadow the model's enums inside this class only. The entries are the texts the
// grid itself names; an entry read from the program's table (MyEnumYgzJsfs) is added to its list.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Gcxx
{
    public partial class ZaoJia_GC_Gcxx
    {
        /// <summary>An entry of a choice list: its number and text; it is stored as its text.</summary>
        public class Choice
        {
            public int Key { get; set; }
            public string Value { get; set; }

            public override string ToString()
            {
                return Value;
            }

            /// <summary>The entry of the list with this number; a number the list lacks gets its own entry.</summary>
            protected static T Pick<T>(List<T> list, int key) where T : Choice, new()
            {
                T item = list.Find(p => p.Key == key);
                if (item == null)
                {
                    item = new T { Key = key, Value = key.ToString() };
                    list.Add(item);
                }
                return item;
            }

            protected static List<T> Of<T>(params string[] values) where T : Choice, new()
            {
                List<T> list = new List<T>();
                for (int i = 0; i < values.Length; i++)
                    list.Add(new T { Key = i, Value = values[i] });
                return list;
            }
        }

        /// <summary>专业类别: the categories of the garden and ancient building list.</summary>
        public class CostCategory : Choice
        {
            public static List<CostCategory> 园林古建专业 { get; } = Of<CostCategory>("园林古建专业");
            public static explicit operator CostCategory(int key) { return Pick(园林古建专业, key); }
        }

        /// <summary>工程类别: the kinds of house building work.</summary>
        public class EnumGclb : Choice
        {
            public static List<EnumGclb> House { get; } = Of<EnumGclb>("房屋建筑工程");
            public static explicit operator EnumGclb(int key) { return Pick(House, key); }
        }

        /// <summary>计价方法.</summary>
        public class MyEnumJJFF : Choice
        {
            public static List<MyEnumJJFF> MyEnum { get; } = Of<MyEnumJJFF>("概算");
            public static explicit operator MyEnumJJFF(int key) { return Pick(MyEnum, key); }
        }

        /// <summary>操作状态 as stored.</summary>
        public class EnumCzzt : Choice
        {
            public static List<EnumCzzt> MyEnum { get; } = Of<EnumCzzt>("计算中", "已审核", "已保存");
        }

        /// <summary>操作状态 as the user picks it.</summary>
        public class MyEnumCzzt : Choice
        {
            public static List<MyEnumCzzt> MyEnum { get; } = Of<MyEnumCzzt>("计算中", "已审核", "已保存");
        }

        /// <summary>计税方式: the general method, and those of the program's table.</summary>
        public class MyEnumYgzJsfs : Choice
        {
            public static List<MyEnumYgzJsfs> MyEnum { get; } = Of<MyEnumYgzJsfs>("一般计税");
        }

        /// <summary>计算方式.</summary>
        public class MyEnumCalMode : Choice
        {
            public static List<MyEnumCalMode> MyEnum { get; } = Of<MyEnumCalMode>("清单计价");
        }

        /// <summary>纳税地区.</summary>
        public class MyEnumNsdq : Choice
        {
            public static List<MyEnumNsdq> MyEnum { get; } = Of<MyEnumNsdq>("长沙市");
            public static explicit operator MyEnumNsdq(int key) { return Pick(MyEnum, key); }
        }

        // The last values read or written, shown when the store has none.
        private double jzmj, kzjxx, jxftzxs, rgftzxs, tb_zbdlf, zbj, jsj, zbkzj, gczbj, bzj;
        private int gq, js_gq;

        /// <summary>
        /// Reads the calling property's field (its code is the property's name, its category the property's) as a
        /// number rounded to <paramref name="digits"/> places, into <paramref name="field"/>. A missing or non-numeric
        /// value reads as 0, unless <paramref name="keepLast"/> keeps the last value.
        /// </summary>
        private double GetDouble(ref double field, bool keepLast, int digits, [CallerMemberName] string bm = null)
        {
            string key = "工程信息";
            CategoryAttribute category = (CategoryAttribute)Attribute.GetCustomAttribute(GetType().GetProperty(bm), typeof(CategoryAttribute));
            if (category != null) key = category.Category;
            string value = GetValue((System.Windows.Application.Current.MainWindow as Alvorio.WPF.ZaoJia.View.ZaoJiaMainWindow).V_ClickItem.Property, key, bm);
            double d;
            if (double.TryParse(value, out d) || !keepLast) field = d;
            return Math.Round(field, digits);
        }

        /// <summary>The value, capped at max.</summary>
        private double checkMax(double value, double max)
        {
            return value > max ? max : value;
        }
    }
}
