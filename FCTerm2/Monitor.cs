/*
 * Samples the drive on a UI-thread DispatcherTimer every 10 ms between BeginGraph and EndGraph,
 * adding each sample, stamped with milliseconds since start, to DataList. Setting IsRun is the
 * only way to start or stop a run. Tick failures and the single-run limit both go through Stop,
 * which sets IsRun to false so the timer and the driver graph are shut down the same way before
 * Error is raised.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Threading;

namespace FCTerm2
{
    /// <summary>
    /// ドライブの現在値を周期的に読み出し、DataListに追加するモニタ。
    /// </summary>
    public class Monitor
    {
        /// <summary>
        /// 1回測定で集めるサンプル数
        /// </summary>
        public const int SingleRunCount = 100;

        /// <summary>
        /// サンプリング周期(ms)
        /// </summary>
        private const int SampleInterval = 10;

        private DriverInterface driver;
        private DispatcherTimer timer = new DispatcherTimer();
        private Stopwatch watch = new Stopwatch();
        private bool isRun;

        public Monitor(DriverInterface driver)
        {
            this.driver    = driver;
            DataList       = new ObservableCollection<PointItem>();
            timer.Interval = TimeSpan.FromMilliseconds(SampleInterval);
            timer.Tick    += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// 測定したサンプル（時刻順）
        /// </summary>
        public ObservableCollection<PointItem> DataList { get; private set; }

        /// <summary>
        /// trueなら、SingleRunCount個のサンプルで測定を自動停止する
        /// </summary>
        public bool IsSingleRun { get; set; }

        /// <summary>
        /// 測定中か。false→trueで測定を開始し、true→falseで停止する。
        /// 開始に失敗した場合はErrorを通知し、停止したままとなる。
        /// </summary>
        public bool IsRun
        {
            get { return isRun; }
            set
            {
                // Repeated sets are ignored, so a running measurement is not restarted and
                // EndGraph is called once per run.
                if (isRun == value)
                    return;

                if (value)
                {
                    // Cleared before BeginGraph, so even a failed start leaves an empty list.
                    DataList.Clear();
                    try
                    {
                        driver.BeginGraph();
                    }
                    catch (Exception em)
                    {
                        // isRun is still false here, so the IsRun = false inside Stop does nothing
                        // and EndGraph is not called for a graph that never began.
                        Stop(em);
                        return;
                    }
                    // Restarted only after BeginGraph succeeds, so sample times count from the
                    // start of this run.
                    watch.Restart();
                    timer.Start();
                }
                else
                {
                    timer.Stop();
                    driver.EndGraph();
                }
                isRun = value;
            }
        }

        /// <summary>
        /// 測定中に発生した例外。測定は停止済み。
        /// </summary>
        public event Action<Exception> Error;

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The sample time comes from the Stopwatch rather than from counting ticks, so a
                // late tick shows as a larger time gap.
                DataList.Add(driver.Graph(watch.ElapsedMilliseconds));
            }
            catch (Exception em)
            {
                Stop(em);
                return;
            }

            // With IsSingleRun set, the 100th sample ends the run.
            if (IsSingleRun && DataList.Count >= SingleRunCount)
            {
                Stop(null);
            }
        }

        private void Stop(Exception em)
        {
            IsRun       = false;
            // Stop clears IsSingleRun, so the next run is continuous unless single run is
            // requested again.
            IsSingleRun = false;
            if (em != null && Error != null)
            {
                Error(em);
            }
        }
    }
}
