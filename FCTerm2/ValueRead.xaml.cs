/*
 * A display control whose values live in dependency properties: command and encoder position,
 * difference, alarm text, last-date text, temperature text, and a visibility for the temperature.
 * It becomes its own DataContext once loaded. Nothing here computes the values; whoever holds the
 * control assigns them, and bindings refresh through the property system.
 */
using System.Windows;
using System.Windows.Controls;

namespace FCTerm2
{
    public partial class ValueRead : UserControl
    {
        public ValueRead()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(ValueRead_Loaded);
        }

        private void ValueRead_Loaded(object sender, RoutedEventArgs e)
        {
            // From this point, bindings with no explicit source resolve against this control's
            // properties.
            this.DataContext = this;
        }

        /// <summary>
        /// Defaults are 0 for the numbers and empty text for the strings. Temperature visibility
        /// defaults to Collapsed, so the temperature stays hidden until TemperatureVisibility is
        /// set.
        /// </summary>
        public static readonly DependencyProperty CommandPositionProperty
            = DependencyProperty.Register("CommandPosition", typeof(int), typeof(ValueRead), new UIPropertyMetadata(0));
        public static readonly DependencyProperty EncoderPositionProperty
            = DependencyProperty.Register("EncoderPosition", typeof(int), typeof(ValueRead), new UIPropertyMetadata(0));
        public static readonly DependencyProperty DiffProperty
            = DependencyProperty.Register("Diff", typeof(int), typeof(ValueRead), new UIPropertyMetadata(0));
        public static readonly DependencyProperty AlarmProperty
            = DependencyProperty.Register("Alarm", typeof(string), typeof(ValueRead), new UIPropertyMetadata(""));
        public static readonly DependencyProperty LastDateProperty
            = DependencyProperty.Register("LastDate", typeof(string), typeof(ValueRead), new UIPropertyMetadata(""));
        public static readonly DependencyProperty TemperatureProperty
            = DependencyProperty.Register("Temperature", typeof(string), typeof(ValueRead), new UIPropertyMetadata(""));
        public static readonly DependencyProperty TemperatureVisibilityProperty
            = DependencyProperty.Register("TemperatureVisibility", typeof(Visibility), typeof(ValueRead), new UIPropertyMetadata(Visibility.Collapsed));

        public int CommandPosition
        {
            get { return (int)GetValue(CommandPositionProperty); }
            set { SetValue(CommandPositionProperty, value); }
        }
        public int EncoderPosition
        {
            get { return (int)GetValue(EncoderPositionProperty); }
            set { SetValue(EncoderPositionProperty, value); }
        }
        public int Diff
        {
            get { return (int)GetValue(DiffProperty); }
            set { SetValue(DiffProperty, value); }
        }
        public string Alarm
        {
            get { return (string)GetValue(AlarmProperty); }
            set { SetValue(AlarmProperty, value); }
        }
        public string LastDate
        {
            get { return (string)GetValue(LastDateProperty); }
            set { SetValue(LastDateProperty, value); }
        }
        public string Temperature
        {
            get { return (string)GetValue(TemperatureProperty); }
            set { SetValue(TemperatureProperty, value); }
        }
        /// <summary>
        /// Kept separate from Temperature: assigning the temperature text alone does not make it
        /// visible.
        /// </summary>
        public Visibility TemperatureVisibility
        {
            get { return (Visibility)GetValue(TemperatureVisibilityProperty); }
            set { SetValue(TemperatureVisibilityProperty, value); }
        }
    }
}
