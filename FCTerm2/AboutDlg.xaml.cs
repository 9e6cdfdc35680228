/*
 * Shows an About window that binds to itself and displays version details taken from the running
 * executable's file. The OK button closes the window.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics;

namespace FCTerm2
{
    public partial class AboutDlg : Window, INotifyPropertyChanged
    {
        public AboutDlg()
        {
            InitializeComponent();

            DataContext     = this;
            // Element 0 of the command-line arguments is the program's path, so the version
            // details come from that file. They are read once, at construction.
            FileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Environment.GetCommandLineArgs()[0]);
        }

        /// <summary>
        /// This is a dependency property, so bindings see the value that the constructor assigns.
        /// </summary>
        public static readonly DependencyProperty FileVersionInfoProperty
            = DependencyProperty.Register("FileVersionInfo", typeof(FileVersionInfo), typeof(AboutDlg), new UIPropertyMetadata(null));

        public FileVersionInfo FileVersionInfo
        {
            get { return (FileVersionInfo)GetValue(FileVersionInfoProperty); }
            set { SetValue(FileVersionInfoProperty, value); }
        }

        private void Button_OK(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #region INotifyPropertyChanged メンバ
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property only when at least one handler is
        /// attached.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
