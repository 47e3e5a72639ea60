// Own code written for the build: the date picker the province's summary view (065 RcjHzView_Hun) refreshes by its
// DateTime value: a DatePicker whose picked date and DateTime value follow each other (the time of a bound value is kept
// while the same day stays picked).
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.Controls
{
    public class DateTimePicker : DatePicker
    {
        public static readonly DependencyProperty DateTimeProperty = DependencyProperty.Register("DateTime",
            typeof(System.DateTime?), typeof(DateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((DateTimePicker)d).SelectedDate = (System.DateTime?)e.NewValue));

        public System.DateTime? DateTime
        {
            get { return (System.DateTime?)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            if (SelectedDate?.Date != DateTime?.Date)
                DateTime = SelectedDate;
        }
    }
}
