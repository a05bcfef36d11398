using System;
using System.Windows.Threading;

namespace IXVEVO.Omen.Core.Common.Utilities
{
    /// <summary>
    /// A timer that ticks every interval (seconds) on the dispatcher given (the current one when
    /// null) and stops by itself after the given number of ticks.
    /// </summary>
    public class OmenTimer
    {
        private readonly DispatcherTimer _timer;
        private readonly int _maxTicks;
        private int _ticks;

        public event EventHandler Tick;

        public OmenTimer(Dispatcher dispatcher, double intervalSeconds, int maxTicks)
        {
            _maxTicks = maxTicks;
            _timer = new DispatcherTimer(TimeSpan.FromSeconds(intervalSeconds), DispatcherPriority.Normal, OnTick, dispatcher ?? Dispatcher.CurrentDispatcher);
            _timer.Stop();
        }

        public void Start()
        {
            _ticks = 0;
            _timer.Start();
        }

        public void Stop() => _timer.Stop();

        private void OnTick(object sender, EventArgs e)
        {
            if (++_ticks >= _maxTicks)
            {
                _timer.Stop();
            }
            Tick?.Invoke(this, e);
        }
    }
}
