// Own code written for the build: what 089's grid views call to restore a grid's saved columns
// (XMLHelper.LoadMainFormLayoutPath, C1FlexGrid.LoadLayout). No part holds them. The main form's layout
// settings are Config\MainFormLayout.xml under the program's folder (name chosen); a grid layout file holds
// <Column Name="…" Header="…" Width="…" Visible="…"/> elements, one per column, in order.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Xml.Linq;
using C1.WPF.FlexGrid;

namespace Alvorio.WPF.ZaoJia.Core
{
    public class XMLHelper
    {
        /// <summary>The main form's layout settings; an empty element when the file is missing.</summary>
        public XElement LoadMainFormLayoutPath()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "MainFormLayout.xml");
            return File.Exists(path) ? XElement.Load(path) : new XElement("Layout");
        }
    }

    public static class GridLayout
    {
        /// <summary>Replaces the grid's columns by those of the layout file, each bound to the field it names.</summary>
        public static void LoadLayout(this C1FlexGrid grid, string path)
        {
            XElement root = XElement.Load(path);
            grid.AutoGenerateColumns = false;
            grid.Columns.Clear();
            foreach (XElement c in root.Descendants("Column"))
            {
                string name = (string)c.Attribute("Name");
                var column = new Column { ColumnName = name, Header = (string)c.Attribute("Header") ?? name, Binding = new Binding(name) };
                double width;
                if (double.TryParse((string)c.Attribute("Width"), out width)) column.Width = new GridLength(width);
                column.Visible = !string.Equals((string)c.Attribute("Visible"), "false", StringComparison.OrdinalIgnoreCase);
                grid.Columns.Add(column);
            }
        }
    }
}
