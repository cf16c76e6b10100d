using System;
using System.ComponentModel;
using System.Threading;
using MileNex;

namespace JallaVo.Logic.Scheduling
{
	/// <summary>
	/// Starts the runs of Schedulable as Cfg (the program's SchedulerCfg) says, on every tick of
	/// JustATimer while it is running. A run goes on its own STA thread, never while the job is busy.
	/// The events are raised on the timer or run thread.
	/// </summary>
	public class Scheduler
	{
		private readonly object m_Lock = new object();
		private bool m_IsRunning;
		private Thread m_Run;
		private DateTime m_NextCheck;
		private DateTime? m_LastPeriodicRun;
		private ExecutionTime m_FixedExecutionTime;
		private string m_ScheduleInfo = string.Empty;

		public event EventHandler IsRunningChanged;
		public event EventHandler ScheduleInfoChanged;

		public Scheduler()
		{
			Cfg = ProgramSettings.Instance.SchedulerCfg;
			Cfg.PropertyChanged += Cfg_PropertyChanged;
			Plan();
		}

		public SchedulerCfg Cfg { get; private set; }

		public ISchedulable Schedulable { get; set; }

		public bool IsRunning
		{
			get { return m_IsRunning; }
		}

		/// <summary>
		/// Text to put after the schedule type: the period or the next run, or empty.
		/// </summary>
		public string ScheduleInfo
		{
			get { return m_ScheduleInfo; }
		}

		/// <summary>
		/// The next run of a FixedTime schedule; not valid when there is none.
		/// </summary>
		public ExecutionTime FixedExecutionTime
		{
			get { return m_FixedExecutionTime; }
		}

		public void Start()
		{
			lock (m_Lock)
			{
				if (m_IsRunning) return;
				m_IsRunning = true;
				m_LastPeriodicRun = null;
				JustATimer.Instance.Tick += Timer_Tick;
			}
			Plan();
			Raise(IsRunningChanged);
		}

		public void Stop()
		{
			lock (m_Lock)
			{
				if (!m_IsRunning) return;
				m_IsRunning = false;
				JustATimer.Instance.Tick -= Timer_Tick;
			}
			Plan();
			Raise(IsRunningChanged);
		}

		private void Cfg_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Plan();
		}

		/// <summary>
		/// Right away when nothing ran since the start.
		/// </summary>
		private DateTime NextPeriodicRun
		{
			get { return m_LastPeriodicRun.HasValue ? m_LastPeriodicRun.Value + Cfg.Period : DateTime.Now; }
		}

		/// <summary>
		/// Works out the next fixed run and the schedule text again.
		/// </summary>
		private void Plan()
		{
			string info;
			lock (m_Lock)
			{
				m_FixedExecutionTime = Cfg.TimeTable.GetNextExecution(DateTime.Now);
				switch (Cfg.ScheduleType)
				{
					case ScheduleType.Periodic:
						info = m_IsRunning
							? string.Format(" (every {0} min, next check at {1:t})", (int)Cfg.Period.TotalMinutes, NextPeriodicRun)
							: string.Format(" (every {0} min)", (int)Cfg.Period.TotalMinutes);
						break;
					case ScheduleType.FixedTime:
						if (!m_FixedExecutionTime.IsValid())
							info = " (no times set)";
						else if (m_FixedExecutionTime.End.HasValue)
							info = string.Format(" (next: {0:ddd} {0:g} - {1:t})", m_FixedExecutionTime.Start, m_FixedExecutionTime.End);
						else
							info = string.Format(" (next: {0:ddd} {0:g})", m_FixedExecutionTime.Start);
						break;
					default:
						info = string.Empty;
						break;
				}
				if (info == m_ScheduleInfo) return;
				m_ScheduleInfo = info;
			}
			Raise(ScheduleInfoChanged);
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			bool replan = false;
			lock (m_Lock)
			{
				ISchedulable job = Schedulable;
				if (!m_IsRunning || job == null || m_Run != null || job.IsBusy) return;

				DateTime now = DateTime.Now;
				switch (Cfg.ScheduleType)
				{
					case ScheduleType.Automatic:
						Poll(job, now);
						break;
					case ScheduleType.Periodic:
						if (!m_LastPeriodicRun.HasValue || now >= m_LastPeriodicRun.Value + Cfg.Period)
						{
							m_LastPeriodicRun = now;
							StartRun(job, false);
						}
						break;
					case ScheduleType.FixedTime:
						ExecutionTime next = m_FixedExecutionTime;
						if (!next.IsValid() || now < next.Start.Value) break;
						if (!next.End.HasValue)
						{
							// A single run; the next one is planned after this start.
							m_FixedExecutionTime = Cfg.TimeTable.GetNextExecution(next.Start.Value);
							StartRun(job, false);
						}
						else if (now < next.End.Value)
						{
							Poll(job, now);
						}
						else
						{
							replan = true;
						}
						break;
				}
			}
			if (replan) Plan();
		}

		/// <summary>
		/// Continuous checking: every AutoInterval a run that only works when there are files.
		/// </summary>
		private void Poll(ISchedulable job, DateTime now)
		{
			if (now < m_NextCheck) return;
			// Half a second early, so the timer's jitter doesn't make a check wait a whole tick.
			m_NextCheck = now.AddTicks(job.AutoInterval).AddMilliseconds(-500);
			StartRun(job, true);
		}

		private void StartRun(ISchedulable job, bool onlyWhenPossible)
		{
			m_Run = new Thread(() =>
			{
				try
				{
					if (!onlyWhenPossible || job.CanPerformAction())
					{
						job.PerformAction();
					}
				}
				catch (Exception ex)
				{
					ExceptionHandler.LogException(ex);
				}
				finally
				{
					lock (m_Lock)
					{
						m_Run = null;
					}
					Plan();
				}
			});
			m_Run.SetApartmentState(ApartmentState.STA);
			m_Run.IsBackground = true;
			m_Run.Name = "Scheduled run";
			m_Run.Start();
		}

		private void Raise(EventHandler handler)
		{
			if (handler == null) return;
			try
			{
				handler(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				// A listener that can't take the event yet (a window without handle) must not stop scheduling.
				ExceptionHandler.LogException(ex);
			}
		}
	}
}
