/*
 * Lets the user run, single-shot and export measurements on a shared Monitor object from a ribbon
 * tab. Before any command fires, the host must assign Monitor and pass its
 * CommandBindingCollection to initCommandBindings. Start/stop and single-shot set Monitor.IsRun
 * and IsSingleRun from the run toggle button, and they lock the trigger-mode selector while a run
 * is active. Both commands are enabled only while the selected gallery item's Tag maps to a known
 * TriggerMode. Export writes a CSV header plus one line per DataList item, and it is enabled only
 * while stopped.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Controls.Ribbon;
using FCTerm2.Properties;

namespace FCTerm2
{
    /// <summary>
    /// MonRibbonTab.xaml の相互作用ロジック
    /// </summary>
    public partial class MonRibbonTab : RibbonTab , INotifyPropertyChanged
    {
        #region プロパティ

        /// <summary>
        /// モニタ上のデータリスト
        /// </summary>
        public Monitor Monitor { get; set; }
        #endregion

        #region ルーテッドコマンド
        /// <summary>
        /// 測定開始／停止 コマンド
        /// </summary>
        public static readonly RoutedCommand StartStopCommand = new RoutedCommand("StartStopCommand", typeof(MonRibbonTab));
        /// <summary>
        /// 1回測定 コマンド
        /// </summary>
        public static readonly RoutedCommand SingleCommand = new RoutedCommand("SingleCommand", typeof(MonRibbonTab));
        /// <summary>
        /// エクスポート コマンド
        /// </summary>
        public static readonly RoutedCommand ExportCommand = new RoutedCommand("ExportCommand", typeof(MonRibbonTab));
        #endregion

        #region コンストラクタ
        public MonRibbonTab()
        {
            // This must run first, because the gallery and buttons used below are created by it.
            this.InitializeComponent();

            // Preselecting the first item of the first category makes TriggerMode valid from the
            // start, so the run commands are enabled at once. The XAML must therefore declare at
            // least one category holding at least one item.
            RibbonGalleryCategory category = galTriggerMode.Items[0] as RibbonGalleryCategory;
            galTriggerMode.SelectedItem = category.Items[0];

            // Window.Loaded時に発生するイベントハンドラ登録
            // （画面上で初めてコントロールが配置される時点でDataContextを与える）
            this.Loaded += new RoutedEventHandler(MonRibbonTab_Loaded);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 画面の初期化完了時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントバインドデータ</param>
        private void MonRibbonTab_Loaded(object sender, RoutedEventArgs e)
        {
            // 各バインディングで使用するオブジェクトをDataContext（バインディング時の操作対象）に設定する
            this.DataContext = this;
        }

        /// <summary>
        /// 選択されているトリガモード
        /// </summary>
        public TriggerMode TriggerMode
        {
            get
            {
                // If there is no selection, or the selection is not a gallery item, the result is
                // Error.
                RibbonGalleryItem trigMode = galTriggerMode.SelectedItem as RibbonGalleryItem;
                if (trigMode == null)
                    return TriggerMode.Error;

                // The Tag is matched as a string. For example, an item tagged "InpLoHiEdge" yields
                // TriggerMode.InpLoHiEdge. A non-string or unlisted Tag falls through to Error.
                switch (trigMode.Tag as String)
                {
                    case "Rool":
                        return TriggerMode.Rool;
                    case "InpHiLoEdge":
                        return TriggerMode.InpHiLoEdge;
                    case "InpLoHiEdge":
                        return TriggerMode.InpLoHiEdge;
                    case "AlmOnEdge":
                        return TriggerMode.AlmOnEdge;
                }
                return TriggerMode.Error;
            }
        }

        /// <summary>
        /// コマンドバインディング初期化
        /// </summary>
        /// <param name="cbc"></param>
        public void initCommandBindings(CommandBindingCollection cbc)
        {
            //  停止／測定開始 ルーテッドコマンドのバインディング
            cbc.Add(new CommandBinding(StartStopCommand, ExecutedStartStopCommand, CanExecutedStartStopCommand));
            //  1回測定 ルーテッドコマンドのバインディング
            cbc.Add(new CommandBinding(SingleCommand, ExecutedSingleCommand, CanExecutedStartStopCommand));
            //  エクスポート ルーテッドコマンドのバインディング
            cbc.Add(new CommandBinding(ExportCommand, ExecutedExportCommand, CanExecutedExportCommand));
        }

        /// <summary>
        /// 停止／測定開始 時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行イベントバインドデータ</param>
        private void ExecutedStartStopCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The toggle's checked state decides the run state. A null (indeterminate) value
            // counts as stopped.
            this.Monitor.IsRun = (btnRun.IsChecked == true);
            // The trigger mode can only be changed while measurement is stopped.
            cmbTriggerMode.IsEnabled = !this.Monitor.IsRun;
        }

        /// <summary>
        /// １回測定 時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行イベントバインドデータ</param>
        private void ExecutedSingleCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The single-shot flag is set whether or not a run is already active.
            this.Monitor.IsSingleRun = true;
            if (!this.Monitor.IsRun)
            {
                //  測定中でない時は測定ボタンをONにして測定を開始する
                btnRun.IsChecked = true;
                // Setting IsChecked from code does not execute the button's command, so IsRun is
                // set here to keep the button and Monitor consistent.
                this.Monitor.IsRun = true;
            }
            cmbTriggerMode.IsEnabled = !this.Monitor.IsRun;
        }

        /// <summary>
        /// 停止／測定開始 CanExecute時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行可否判定イベントバインドデータ</param>
        private void CanExecutedStartStopCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            //  トリガモードが選択されていない時は実行不可
            e.CanExecute = false;
            // CanExecute starts as false, so an unknown or missing trigger mode disables both
            // Start/Stop and Single, which share this handler.
            if (this.TriggerMode == TriggerMode.Error)
                return;

            e.CanExecute = true;
        }

        /// <summary>
        /// エクスポート 時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行イベントバインドデータ</param>
        private void ExecutedExportCommand(object sender, ExecutedRoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = Properties.Resources.CsvFileFilter;

            // If the dialog is cancelled, the method returns before any file is touched.
            if (sfd.ShowDialog() == false)
                return;

            // Passing false for append overwrites an existing file. The using block closes the
            // file even if a write throws.
            using (StreamWriter sw = new StreamWriter(sfd.FileName, false, Encoding.UTF8))
            {
                //---- ヘッダー部出力
                sw.WriteLine(PointItem.TopCSVLine());

                //---- モニタ部出力
                foreach (var item in this.Monitor.DataList)
                {
                    // After the header from PointItem.TopCSVLine, one line is written per item, in
                    // DataList order.
                    sw.WriteLine(item.ToCSVLine());
                }
            }
        }

        /// <summary>
        /// エクスポート CanExecute時イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">実行可否判定イベントバインドデータ</param>
        private void CanExecutedExportCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // Export is available only while no measurement run is active.
            e.CanExecute = !this.Monitor.IsRun;
        }
        #endregion

        #region INotifyPropertyChanged メンバ
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ値変更通知
        /// </summary>
        /// <param name="name">プロパティ名</param>
        private void OnPropertyChanged(String name)
        {
            // With no subscribers, the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                // The tab itself is passed as sender, matching the DataContext set in the Loaded
                // handler.
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
