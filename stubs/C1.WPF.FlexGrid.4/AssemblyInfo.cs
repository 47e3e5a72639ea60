// Stand-in for ComponentOne C1.WPF.FlexGrid.4 (namespace C1.WPF.FlexGrid): XAML namespace mapping.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.FlexGrid")]
