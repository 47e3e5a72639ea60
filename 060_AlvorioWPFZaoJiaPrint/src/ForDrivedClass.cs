/*
 * Loads a XAML resource from the application's resources, parses it into a FrameworkElement and
 * looks up its child named "content" as a Grid.
 */
using System;
using System.Windows;
using System.IO;
using System.Windows.Resources;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Print
{
    public class ForDrivedClass
    {
        public static void LoadViewFromUri(object us, string baseUri)
        {
            try
            {
                Uri uri = new Uri(baseUri, UriKind.RelativeOrAbsolute);
                StreamResourceInfo info3 = Application.GetResourceStream(uri);
                using (StreamReader reader3 = new StreamReader(info3.Stream))
                {
                    FrameworkElement element = (FrameworkElement)System.Windows.Markup.XamlReader.Parse(reader3.ReadToEnd());
                    // FindName returns null when no element has that name, and a named element of
                    // another type throws InvalidCastException.
                    Grid grid = (Grid)element.FindName("content");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
