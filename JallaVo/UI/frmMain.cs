/*
 * Shows the state of a file processor and a scheduler in the main window, lets the user start or
 * stop scheduling or run a single check, and handles the tray icon and window closing. The
 * constructor builds the controls, runs Init, then assigns the FileProcessor and scheduler
 * properties, whose setters attach the event handlers. Those handlers may run on any thread, so
 * each queues UpdateTimeInfo and/or UpdateStartStopBtns on the UI thread with BeginInvoke.
 * Settings are saved at most once through SaveForExit, reached from OnFormClosing or from a
 * session-end message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MileNex;
using Logs = MileNex.Logs;
using JallaVo.Logic;
using JallaVo.Logic.Scheduling;
using JallaVo.Properties;

namespace JallaVo.UI {
	public partial class frmMain : frmBase {

		/// <summary>
		/// Init runs before FileProcessor and scheduler are assigned, so it must not use them.
		/// UpdateTimeInfo then reads both without a null check, so both arguments must be non-null.
		/// </summary>
		public frmMain(Logic.FileProcessor fp, Scheduler scheduler) {
			InitializeComponent();

			// In the designer this returns right after building the controls, so no settings,
			// activation or log singletons are touched.
			if( this.IsRealDesignerMode() ) { return; }

			Init();
			FileProcessor = fp;
			this.scheduler = scheduler;

			UpdateTimeInfo();
			UpdateStartStopBtns();
		}

		Logic.FileProcessor m_FileProcessor;
		/// <summary>
		/// The setter moves all three subscriptions from the old processor to the new one.
		/// Assigning the same instance does nothing, so handlers are never attached twice. Dispose
		/// sets it to null, which detaches them.
		/// </summary>
		public Logic.FileProcessor FileProcessor {
			get { return m_FileProcessor; }
			private set {
				if( m_FileProcessor == value ) { return; }

				if( m_FileProcessor != null ) {
					m_FileProcessor.OperationObserver.OperationProgress -= FileProcessor_OperationProgress;
					m_FileProcessor.Cfg.PropertyChanged -= FileProcessorCfg_PropertyChanged;
					m_FileProcessor.IsBusyChanged -= FileProcessor_IsBusyChanged;
				}

				m_FileProcessor = value;

				if( m_FileProcessor != null ) {
					m_FileProcessor.OperationObserver.OperationProgress += FileProcessor_OperationProgress;
					m_FileProcessor.Cfg.PropertyChanged += FileProcessorCfg_PropertyChanged;
					m_FileProcessor.IsBusyChanged += FileProcessor_IsBusyChanged;

				}
			}
		}

		Scheduler m_Scheduler;
		/// <summary>
		/// Works like FileProcessor: it detaches the three handlers from the old scheduler and
		/// attaches them to the new one, and it ignores a repeat of the same instance.
		/// </summary>
		public Scheduler scheduler {
			get { return m_Scheduler; }
			private set {
				if( m_Scheduler == value ) { return; }

				if( m_Scheduler != null ) {
					m_Scheduler.IsRunningChanged -= Scheduler_IsRunningChanged;
					m_Scheduler.ScheduleInfoChanged -= Scheduler_ScheduleInfoChanged;
					m_Scheduler.Cfg.PropertyChanged -= SchedulerCfg_PropertyChanged;
				}

				m_Scheduler = value;

				if( m_Scheduler != null ) {
					m_Scheduler.IsRunningChanged += Scheduler_IsRunningChanged;
					m_Scheduler.ScheduleInfoChanged += Scheduler_ScheduleInfoChanged;
					m_Scheduler.Cfg.PropertyChanged += SchedulerCfg_PropertyChanged;
				}
			}
		}

		/// <summary>
		/// Each item's Tag holds the two-letter language code that mnuChangeLanguage_Click writes
		/// back to the settings. The item that matches the saved language starts checked.
		/// </summary>
		void InitSupportedLanguages() {
			List<CultureInfo> cultures = SupportedCultures.GetSupportedCultures();

			foreach( CultureInfo culture in cultures ) {

				ToolStripMenuItem mnu = new ToolStripMenuItem( culture.NativeName );
				mnu.Click += mnuChangeLanguage_Click;
				mnu.Tag = culture.TwoLetterISOLanguageName;
				mnuLanguage.DropDownItems.Add( mnu );

				if( culture.TwoLetterISOLanguageName == ProgramSettings.Instance.CultureSettings.Language ) {
					mnu.Checked = true;
				}
			}
		}

		/// <summary>
		/// A running scheduler is stopped first. Application.Exit closes forms with a reason other
		/// than UserClosing, so OnFormClosing saves settings instead of hiding or minimizing.
		/// </summary>
		void ExitProgram() {
			if( scheduler != null ) {
				if( scheduler.IsRunning ) {
					scheduler.Stop();
				}
			}
			Application.Exit();
		}

		/// <summary>
		/// The activation handler attached here is removed in Dispose. CheckIfRegTempActive runs
		/// last and replaces the title set above with one based on ProductName.
		/// </summary>
		void Init() {
			mnuNotifyHideShowMain.Text = ResLocator.GetResStr("Res_HideShowProg");

			notifyIcon.Icon = Resources.PJL_icon_creation;
			notifyIcon.Text = GlobalVariables.ProgramName;

			this.Text = GlobalVariables.ProgramName;
			FPActivation.Instance.ActivatedVersionChanged += Instance_ActivatedVersionChanged;

			logEntriesViewer.LogFile = Logs.MainLogFile.Instance;
			InitSupportedLanguages();

			CheckIfRegTempActive();
		}

		/// <summary>
		/// The remaining ticks become a TimeSpan, DateStrings.FormatTimeSpan formats it, and the
		/// result goes into the trial or temporary-registration resource string. That text is
		/// appended in parentheses after ProductName. When not in trial or temporary activation,
		/// the title is just ProductName.
		/// </summary>
		void CheckIfRegTempActive() {
			if( FPActivation.Instance.IsInTrialOrTempActivated ) {
				TimeSpan t = new TimeSpan( FPActivation.Instance.RemainingTimeInTicks );

				if( FPActivation.Instance.InTrial ) {
					this.Text = this.ProductName + " (" + string.Format( ResLocator.GetResStr("Res_TrialPeriodInfo"),
						DateStrings.FormatTimeSpan( t ) ) + ")";
				} else {
					this.Text = this.ProductName + " (" + string.Format( ResLocator.GetResStr("Res_TempRegPeriodInfo"),
						DateStrings.FormatTimeSpan( t ) ) + ")";
				}
			} else {
				this.Text = this.ProductName;
			}
		}

		void ShowOptions() {
			using( frmOptions o = new frmOptions() ) {
				o.StartPosition = FormStartPosition.CenterParent;
				o.ShowDialog( this );
			}
		}

		/// <summary>
		/// A null LastExecutionTime shows the "none performed" text. Any schedule type other than
		/// Automatic, Manual or Periodic gets the fixed-time label. The label is joined to
		/// scheduler.ScheduleInfo with no separator added here.
		/// </summary>
		void UpdateTimeInfo() {
			pnlTimeInfo.Visible = true;
			var lastExecutionTime = FileProcessor.Cfg.LastExecutionTime;
			if( lastExecutionTime == null ) {
				txtPrevCheckTime.Text = Properties.Resources.frmMainTimeInfoNonePerformed;
			} else {
				txtPrevCheckTime.Text = lastExecutionTime.Value.ToString( GlobalVariables.DateTimeInfoFormat );
			}

			string sched;
			switch( scheduler.Cfg.ScheduleType ) {
				case ScheduleType.Automatic:
					sched = Properties.Resources.frmMainScheduleTypeAutomatic;
					break;
				case ScheduleType.Manual:
					sched = Properties.Resources.frmMainScheduleTypeManual;
					break;
				case ScheduleType.Periodic:
					sched = Properties.Resources.frmMainScheduleTypePeriodic;
					break;
				default:
					sched = Properties.Resources.frmMainScheduleTypeFixed;
					break;
			}

			txtScheduled.Text = sched + scheduler.ScheduleInfo;


		}

		/// <summary>
		/// Returns early until both collaborators exist. With a Manual schedule, the start/stop
		/// button is hidden, both menu items are disabled and the one-time check is enabled.
		/// </summary>
		void UpdateStartStopBtns() {
			if( scheduler == null || FileProcessor == null ) { return; }

			if( scheduler.Cfg.ScheduleType == ScheduleType.Manual ) {
				btnStartStop.Visible = mnuStartChecking.Enabled = mnuStopChecking.Enabled = false;
				btnManualOneTimeStart.Enabled = true;
			} else 
			{
				btnStartStop.Visible = btnStartStop.Enabled = true;
				// && binds tighter than ||, so the last term is a fixed-time schedule with no
				// valid execution time. Example: a running Automatic scheduler makes all three
				// terms false, which disables the one-time button.
				btnManualOneTimeStart.Enabled = !scheduler.IsRunning || scheduler.Cfg.ScheduleType == ScheduleType.Periodic
					|| scheduler.Cfg.ScheduleType == ScheduleType.FixedTime && !scheduler.FixedExecutionTime.IsValid();
				if( scheduler.IsRunning ) {
					btnStartStop.Text = Resources.frmMainStopScheduling;
					btnStartStop.Image = Resources.stop;

					mnuStartChecking.Enabled = false;
					mnuStopChecking.Enabled = true;
				}else {
					btnStartStop.Text = Resources.frmMainStartScheduling;
					btnStartStop.Image = Resources.start;

					mnuStartChecking.Enabled = true;
					mnuStopChecking.Enabled = false;
				}
			}

			// While the processor is busy and the button is enabled, the button becomes a skip
			// button. btnStartFileProcess_Click then cancels instead of starting.
			if( FileProcessor.IsBusy && btnManualOneTimeStart.Enabled ) {
				btnManualOneTimeStart.Text = Resources.frmMainSkipCheck;
				btnManualOneTimeStart.Image = Resources.stop;
			} else {
				btnManualOneTimeStart.Text = Resources.frmMainManualCheckNow;
				btnManualOneTimeStart.Image = Resources.start;
			}

		}

		/// <summary>
		/// A session-end message and the close that follows can both reach SaveForExit, so this
		/// flag makes the settings save only once.
		/// </summary>
		bool _Saved;
		void SaveForExit() {
			if( _Saved ) { return; }
			ProgramSettings.Instance.Save();
			_Saved = true;
		}

		/// <summary>
		/// Window placement is saved on every close attempt. A user close with MinimizeForm or
		/// HideForm is cancelled, and the form is minimized or hidden after the base handlers run.
		/// Any other action, and every non-user close, saves settings and lets the close go ahead.
		/// </summary>
		protected override void OnFormClosing( FormClosingEventArgs e ) {
			ProgramSettings.Instance.SaveWindowSettingsMainWdw( this );
			if( e.CloseReason == CloseReason.UserClosing ) {
				ActionOnCloseMain actionOnClose = ProgramSettings.Instance.ActionOnClose;

				if( actionOnClose == ActionOnCloseMain.MinimizeForm ) {
					e.Cancel = true;
				} else if( actionOnClose == ActionOnCloseMain.HideForm ) {
					e.Cancel = true;
				} else {
					SaveForExit();
				}

				base.OnFormClosing( e );

				if( actionOnClose == ActionOnCloseMain.MinimizeForm ) {
					// Marks this minimize as requested so OnResize keeps it minimized instead of
					// turning it into a hide.
					_MinimizedOnClose = true;
					WindowState = FormWindowState.Minimized;
				} else if( actionOnClose == ActionOnCloseMain.HideForm ) {
					Hide();
				}
			} else {
				SaveForExit();
				base.OnFormClosing( e );
			}

			
		}

		protected override void OnShown( EventArgs e ) {
			ProgramSettings.Instance.ApplySavedWindowSettings2MainWdw(this);
			base.OnShown(e);
		}

		/// <summary>
		/// Placement is also stored whenever the form becomes hidden, for example when it is sent
		/// to the tray.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			if (!Visible) {
				ProgramSettings.Instance.SaveWindowSettingsMainWdw(this);
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Mono's X11 driver minimizes without a WM_SYSCOMMAND, so a minimize by the user is turned
		/// into the same hide here: the window is restored first and hidden once it is normal again.
		/// A minimize asked for by ActionOnClose stays a minimize.
		/// </summary>
		bool _HideWhenRestored, _MinimizedOnClose;
		/// <summary>
		/// Trace: the user minimizes while _MinimizedOnClose is false, so the flag is set and the
		/// window is restored. The next resize sees Normal, clears the flag and hides. Any
		/// non-minimized resize clears _MinimizedOnClose, so a later minimize by the user hides
		/// again.
		/// </summary>
		protected override void OnResize( EventArgs e ) {
			base.OnResize( e );
			if( WindowState == FormWindowState.Minimized ) {
				if( !_MinimizedOnClose ) {
					_HideWhenRestored = true;
					WindowState = FormWindowState.Normal;
				}
			} else {
				_MinimizedOnClose = false;
				if( _HideWhenRestored ) {
					_HideWhenRestored = false;
					Hide();
				}
			}
		}

		const int WM_SYSCOMMAND = 0x0112;
		const int SC_MINIMIZE = 0xF020;

		static int WM_QUERYENDSESSION = 17;
		static int WM_ENDSESSION = 22;
		static int ENDSESSION_CRITICAL = 0x40000000;

		protected override void WndProc( ref Message m ) {
			if( m.Msg == WM_SYSCOMMAND ) {
				// The low four bits of WParam are masked off before the command is compared.
				int command = (int)m.WParam & 0xFFF0;
				switch( command ) {
					case SC_MINIMIZE:
						// Returning without calling base.WndProc means the window hides instead of
						// minimizing.
						Hide();
						return;
				}
			} else if( m.Msg == WM_QUERYENDSESSION ) {
				m.Result = new IntPtr(0);
				Logs.MainLogFile.Instance.WriteMessage("Session ending detected...");
				// Settings are saved unless LParam carries the critical end-session flag; in that
				// case only a log line is written.
				if( (m.LParam.ToInt64() & ENDSESSION_CRITICAL) != 0 ) {
					Logs.MainLogFile.Instance.WriteMessage("Forcefull logoff detected, saving of configuration is skipped." );
				} else {
					SaveForExit();
				}
			} else if( m.Msg == WM_ENDSESSION ) {
				m.Result = new IntPtr(0);
			}
			base.WndProc(ref m);
		}

		#region Notify and menu handling

		void Instance_ActivatedVersionChanged( object sender, EventArgs e ) {
			CheckIfRegTempActive();
		}

		void FileProcessorCfg_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e ) {
			// These events can be raised off the UI thread. BeginInvoke queues the update on the
			// form's thread without blocking the sender.
			BeginInvoke( new MethodInvoker( UpdateTimeInfo) );
		}

		void SchedulerCfg_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e ) {
			BeginInvoke( new MethodInvoker( () => { UpdateTimeInfo(); UpdateStartStopBtns(); } ) );
		}

		void Scheduler_IsRunningChanged( object sender, EventArgs e ) {
			BeginInvoke( new MethodInvoker( UpdateStartStopBtns ) );
		}

		void Scheduler_ScheduleInfoChanged( object sender, EventArgs e ) {
			BeginInvoke( new MethodInvoker( () => { UpdateTimeInfo(); UpdateStartStopBtns(); } ) );
		}

		void FileProcessor_IsBusyChanged( object sender, EventArgs e ) {
			BeginInvoke( new MethodInvoker( UpdateStartStopBtns ) );
		}

		void FileProcessor_OperationProgress( object sender, Logic.ProgressInfoEventArgs e ) {
			BeginInvoke( new MethodInvoker( () => {
				// Maximum is set before Value, so a new value above the old maximum is not
				// rejected.
				progProcess.Maximum = e.ProgressInfo.UpperBounds;
				progProcess.Value = e.ProgressInfo.Progress;
				lblProgInfo.Text = e.ParseInfo();
			} ) );
		}

		void mnuChangeLanguage_Click( object sender, EventArgs e ) {
			ToolStripMenuItem mnu = (ToolStripMenuItem)sender;

			// Clicking the language that is already selected does nothing.
			if( mnu.Checked ) { return; }

			foreach( ToolStripMenuItem i in mnuLanguage.DropDownItems ) {
				i.Checked = false;
			}

			ProgramSettings settings = ProgramSettings.Instance;
			settings.CultureSettings.Language = mnu.Tag.ToString();
			
			mnu.Checked = true;

			// The new language is saved before the restart prompt, so the choice persists whether
			// or not the user restarts now.
			settings.Save();

			ProgRestarter.AskForRestart( true, true );
		}

		

		void mnuExit_Click( object sender, EventArgs e ) {
			ExitProgram();
		}

		private void btnExit_Click( object sender, EventArgs e ) {
			ExitProgram();
		}

		private void mnuAbout_Click( object sender, EventArgs e ) {
			using( About ab = new About() ) {
				ab.StartPosition = FormStartPosition.CenterParent;
				ab.ShowDialog( this );
			}
		}

		private void mnuOptions_Click( object sender, EventArgs e ) {
			ShowOptions();
		}

		/// <summary>
		/// Toggles the main window between shown and hidden from the tray menu.
		/// </summary>
		private void mnuNotifyHideShowMain_Click( object sender, EventArgs e ) {
			if( Visible ) {
				Hide();
			} else {
				Show();
			}
		}

		private void mnuNotifyOptions_Click( object sender, EventArgs e ) {
			ShowOptions();
		}

		private void mnuNotifyExit_Click( object sender, EventArgs e ) {
			ExitProgram();
		}

		private void mnuNotifyAbout_Click( object sender, EventArgs e ) {
			using( About ab = new About() ) {
				ab.StartPosition = FormStartPosition.CenterParent;
				ab.ShowDialog( this );
			}
		}

		private void mnuNotifyActivation_Click( object sender, EventArgs e ) {
			using( ActivationFrm ab = new ActivationFrm() ) {
				ab.StartPosition = FormStartPosition.CenterParent;
				ab.ShowDialog( this );
			}
		}

		private void cMnuNotify_Opening( object sender, System.ComponentModel.CancelEventArgs e ) {
			// Worked out each time the tray menu opens: the activation item appears when the
			// product is not activated or its activation is not active.
			mnuNotifyActivation.Visible = !FPActivation.Instance.IsActivated
				|| !FPActivation.Instance.IsActivationActive;
		}

		private void notifyIcon_MouseDoubleClick( object sender, MouseEventArgs e ) {
			Show();
		}

		#endregion

		#region Buttons handling

		/// <summary>
		/// The button's text and image are refreshed by Scheduler_IsRunningChanged, not here.
		/// </summary>
		private void btnStartStop_Click(object sender, EventArgs e) {
			if( scheduler == null ) { return; }

			if( scheduler.IsRunning ) {
				scheduler.Stop();
			} else {
				scheduler.Start();
			}
		}

		/// <summary>
		/// While a check is running this cancels it. Otherwise PerformAction is queued with
		/// BeginInvoke, so the click handler returns before the check starts.
		/// </summary>
		private void btnStartFileProcess_Click( object sender, EventArgs e ) {
			if( FileProcessor.IsBusy ) {
				FileProcessor.CancelAction();
			} else {
				BeginInvoke( new MethodInvoker( () => { 
					FileProcessor.PerformAction();
				} ) );
				
			}
		}

		#endregion

		private void mnuStartChecking_Click( object sender, EventArgs e ) {
			if( scheduler == null ) { return; }
			scheduler.Start();
		}

		private void mnuStopChecking_Click( object sender, EventArgs e ) {
			if( scheduler == null ) { return; }
			scheduler.Stop();
		}

		private void mnuActivation_Click( object sender, EventArgs e ) {
			// Opens the same activation dialog as the tray menu item.
			mnuNotifyActivation_Click( sender, e );
		}

		private void mnuUserInfo_Click( object sender, EventArgs e ) {
			using( RegistrationInfoFrm f = new RegistrationInfoFrm( UserInfo.Instance ) ) {
				f.StartPosition = FormStartPosition.CenterParent;
				f.ShowDialog(this);
			}
		}

		private void mnuEdit_DropDownOpening( object sender, EventArgs e ) {

		}

		/// <summary>
		/// Appends ".txt" when the configured log name lacks it, and returns quietly if the file
		/// does not exist. Any exception from building the path or starting Explorer is caught and
		/// ignored.
		/// </summary>
		private void mnuShowLog_Click( object sender, EventArgs e ) {
			try {
				string logFile = Logs.MainLogFile.LogFileName;
				if( !logFile.EndsWith(".txt", StringComparison.InvariantCultureIgnoreCase) ) {
					logFile += ".txt";
				}

				string fn = Path.Combine( Logs.MainLogFile.LogFolder, logFile );

				if( string.IsNullOrEmpty( fn ) || !File.Exists( fn ) ) { return; }

				// The "/select" switch opens Explorer with the log file highlighted. Forward
				// slashes are turned into the system's separator (backslashes on Windows), and the
				// path is quoted so spaces in it survive.
				string args = "/e, /select, \"" + fn.Replace('/', Path.DirectorySeparatorChar) + "\"";
				ProcessStartInfo info = new ProcessStartInfo {
					FileName = "explorer",
					Arguments = args
				};
				Process.Start(info);
			} catch {

			}
		}

		
	}
}
