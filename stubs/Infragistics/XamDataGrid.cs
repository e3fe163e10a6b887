// Stand-in for the commercial XamDataGrid control (XAML namespace http://infragistics.com/DataPresenter),
// which is not served: a compile-only control that holds the rows bound to it.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.DataPresenter
{
    /// <summary>
    /// A data grid showing the rows of its data source.
    /// </summary>
    public class XamDataGrid : Control
    {
        /// <summary>
        /// The dependency property behind DataSource.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register(nameof(DataSource), typeof(IEnumerable), typeof(XamDataGrid));

        /// <summary>
        /// The rows the grid shows.
        /// </summary>
        public IEnumerable DataSource
        {
            get { return (IEnumerable)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }
    }
}
