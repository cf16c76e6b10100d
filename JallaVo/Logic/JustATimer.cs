using System;
using System.Threading;
using MileNex;

namespace JallaVo.Logic
{
    /// <summary>
    /// One shared timer that raises Tick about every second on a thread-pool thread, until it is
    /// disposed.
    /// </summary>
    public sealed class JustATimer : IDisposable
    {
        private static readonly JustATimer m_Instance = new JustATimer();

        private Timer m_Timer;

        private JustATimer()
        {
            m_Timer = new Timer(Timer_Elapsed, null, 1000, 1000);
        }

        public static JustATimer Instance
        {
            get { return m_Instance; }
        }

        public event EventHandler Tick;

        private void Timer_Elapsed(object state)
        {
            EventHandler handler = Tick;
            if (handler == null) return;
            try
            {
                handler(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Nothing may escape a thread-pool callback.
                ExceptionHandler.LogException(ex);
            }
        }

        public void Dispose()
        {
            Timer timer = Interlocked.Exchange(ref m_Timer, null);
            if (timer != null) timer.Dispose();
        }
    }
}
