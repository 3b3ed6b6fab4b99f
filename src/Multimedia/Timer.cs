using System;
using System.ComponentModel;

namespace Multimedia
{
    /// <summary>
    /// Periodic timer whose Tick runs on a thread-pool thread, not on the UI thread.
    /// </summary>
    public class Timer : Component
    {
        private System.Threading.Timer mTimer;
        private int mPeriod = 100;
        private bool mRunning = false;

        public event EventHandler Tick;

        public Timer(IContainer container)
        {
            container.Add(this);
            mTimer = new System.Threading.Timer(OnTimer);
        }

        /// <summary>
        /// Period in milliseconds; a running timer takes the new period at once.
        /// </summary>
        public int Period
        {
            get { return mPeriod; }
            set
            {
                mPeriod = value;
                if (mRunning) Start();
            }
        }

        public TimerMode Mode { get; set; } = TimerMode.Periodic;

        public void Start()
        {
            mRunning = true;
            mTimer.Change(Period, Mode == TimerMode.Periodic ? Period : System.Threading.Timeout.Infinite);
        }

        public void Stop()
        {
            mRunning = false;
            mTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }

        private void OnTimer(object state)
        {
            if (!mRunning) return;
            Tick?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) mTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
