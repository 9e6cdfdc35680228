/*
 * Main window of the drive tool. It loads the drive's attribute definitions from a profile next to
 * the executable, opens and saves parameter files, and sends read, write, init and reset commands
 * through one DriverInterface. The shared ParameterContext is what the driver reads and writes and
 * what the dataSetting control displays, so Setup runs again after its content is replaced. Every
 * user action runs inside Try, so a failure only shows a message box and the window stays usable.
 * Monitoring goes to a Monitor that shares the same driver and feeds the grid.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using DataSetting;

namespace FCTerm2
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// ドライブのパラメータ定義（実行ファイルと同じフォルダ）
        /// </summary>
        private const string ProfileFile = "Drive.profile";

        private DriverInterface driver = new DriverInterface();
        /// <summary>
        /// Holds both the attribute definitions and the current parameter values; the driver calls
        /// and the dataSetting control all work on this one instance.
        /// </summary>
        private ParameterContext parameter = new ParameterContext();
        private Monitor monitor;

        public MainWindow()
        {
            InitializeComponent();

            // Attributes must be set before the first Setup call, and any exception from Load is
            // not caught here, so it escapes the constructor.
            parameter.Attributes = AttributeCollection.Load(Global.ExecPath() + ProfileFile);
            dataSetting.Setup(parameter);

            monitor = new Monitor(driver);
            // Monitor has already stopped itself before raising Error, so this handler only has to
            // report the message.
            monitor.Error += em => MessageBox.Show(em.Message);
            monRibbonTab.Monitor = monitor;
            monRibbonTab.initCommandBindings(CommandBindings);
            // The grid binds to the live ObservableCollection, so samples appear as the monitor
            // adds them and vanish when a new run clears the list.
            monitorGrid.ItemsSource = monitor.DataList;
        }

        /// <summary>
        /// 例外はメッセージを表示する（このプログラム唯一のエラー表示）
        /// </summary>
        private void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception em)
            {
                MessageBox.Show(em.Message);
            }
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Properties.Resources.MyFileFilter;
            if (dlg.ShowDialog() != true)
                return;

            Try(() =>
            {
                // Only Parameters is replaced; the attributes from the profile are kept. If Load
                // throws, Setup is skipped and the previous values stay in place.
                parameter.Parameters = ParameterCollection.Load(dlg.FileName);
                dataSetting.Setup(parameter);
            });
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = Properties.Resources.MyFileFilter;
            if (dlg.ShowDialog() != true)
                return;

            Try(() => ParameterCollection.Save(dlg.FileName, parameter.Parameters));
        }

        private void Read_Click(object sender, RoutedEventArgs e)
        {
            Try(() =>
            {
                driver.Read(parameter);
                // The OK message appears only when Read returned without throwing.
                MessageBox.Show(Properties.Resources.ReadOK);
            });
        }

        private void Write_Click(object sender, RoutedEventArgs e)
        {
            Try(() =>
            {
                driver.Write(parameter);
                MessageBox.Show(Properties.Resources.WriteOK);
            });
        }

        private void Init_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.InitConfirmation, Properties.Resources.Initialization, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                return;

            // Runs only after an explicit Yes; any other answer closes the dialog with no driver
            // call.
            Try(() => driver.Init(parameter));
        }

        private void AlarmReset_Click(object sender, RoutedEventArgs e)
        {
            Try(() => driver.Reset());
        }

        private void PositionReset_Click(object sender, RoutedEventArgs e)
        {
            Try(() => driver.PositionReset());
        }

        /// <summary>
        /// 現在値を読み出し、位置はPositionResetのオフセットを引いて表示する
        /// </summary>
        private void ValueRead_Click(object sender, RoutedEventArgs e)
        {
            Try(() =>
            {
                var val = new ValueReadContext();
                driver.ValueRead(val);
                // Each position is shown relative to its offset, so a command position of 1500
                // with an offset of 500 is displayed as 1000; Diff is shown unchanged.
                valueRead.CommandPosition       = val.CommandPosition - val.CommandPositionOffset;
                valueRead.EncoderPosition       = val.EncoderPosition - val.EncoderPositionOffset;
                valueRead.Diff                  = val.Diff;
                valueRead.Alarm                 = val.AlarmBitmap.ToString();
                // Temperature is nullable: with no value ToString gives an empty string and the
                // next line collapses the row.
                valueRead.Temperature           = val.Temperature.ToString();
                valueRead.TemperatureVisibility = val.Temperature.HasValue ? Visibility.Visible : Visibility.Collapsed;
                valueRead.LastDate              = DateTime.Now.ToString();
            });
        }

        private void Setting_Click(object sender, RoutedEventArgs e)
        {
            new SettingWindow() { Owner = this }.ShowDialog();
        }

        private void Info_Click(object sender, RoutedEventArgs e)
        {
            new AboutDlg() { Owner = this }.ShowDialog();
        }
    }
}
