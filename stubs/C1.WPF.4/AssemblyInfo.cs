// Stand-in for ComponentOne C1.WPF.4 (C1.WPF namespace): XAML namespace mapping.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF")]
[assembly: XmlnsPrefix("http://schemas.componentone.com/winfx/2006/xaml", "c1")]
