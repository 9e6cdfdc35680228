/*
 * Lets the user pick a serial port. The list shows the ports present and preselects the saved one.
 * OK stores the choice in the application settings and closes the window, and OK stays disabled
 * while nothing is selected.
 */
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

            Loaded += new RoutedEventHandler(SettingWindow_Loaded);
        }

        private void SettingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            btnRefresh_Click(this, new RoutedEventArgs());
            // Called directly with null args, which the handler never reads, so OK starts disabled
            // when the saved port is not in the list.
            lstPort_SelectionChanged(this, null);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.Port = lstPort.SelectedValue as string;
            Properties.Settings.Default.Save();
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilding the list drops any selection; only a name equal to the saved port is
            // selected again.
            lstPort.Items.Clear();
            foreach (var serial in SerialPort.GetPortNames())
            {
                lstPort.Items.Add(serial);
                if (serial == Properties.Settings.Default.Port)
                {
                    lstPort.SelectedIndex = lstPort.Items.Count - 1;
                }
            }
        }

        private void btnDeviceManager_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        /// <summary>
        ///  nothing selected -> disable OK
        /// </summary>
        private void lstPort_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lstPort.SelectedIndex == -1)
            {
                btnOK.IsEnabled = false;
                return;
            }
            btnOK.IsEnabled = true;
        }
    }
}
