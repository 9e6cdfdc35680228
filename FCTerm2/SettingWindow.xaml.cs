using System.Windows.Controls;
using System.Windows;
using System.IO.Ports;
using System.Diagnostics;

namespace FCTerm2
{
    public partial class SettingWindow : Window
    {
        public SettingWindow()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(SelectPort_Loaded);
        }

        /// <summary>
        /// Fills the list, then sets the OK state directly, because no selection event fires when
        /// the saved port is absent.
        /// </summary>
        private void SelectPort_Loaded(object sender, RoutedEventArgs e)
        {
            btn1_Click(this, new RoutedEventArgs());
            lst0_SelectionChanged(this, null);
        }

        private void btn0_Click(object sender, RoutedEventArgs e)
        {
            // Never null here, since OK is disabled while nothing is selected. The next drive
            // operation picks up the saved name.
            Properties.Settings.Default.Port = lst0.SelectedValue as string;
            Properties.Settings.Default.Save();
            Close();
        }

        private void btn3_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btn1_Click(object sender, RoutedEventArgs e)
        {
            // Clearing drops the selection, which disables OK until a matching port is reselected.
            lst0.Items.Clear();
            foreach (var serial in SerialPort.GetPortNames())
            {
                lst0.Items.Add(serial);
                if (serial == Properties.Settings.Default.Port)
                {
                    lst0.SelectedIndex = lst0.Items.Count - 1;
                }
            }
        }

        private void btn2_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        /// <summary>
        ///  nothing selected -> disable OK
        /// </summary>
        private void lst0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lst0.SelectedIndex == -1)
            {
                btn0.IsEnabled = false;
                return;
            }
            btn0.IsEnabled = true;
        }
    }
}
