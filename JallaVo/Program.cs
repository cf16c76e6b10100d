/*
 * Starts the application: it loads global settings and culture, then runs the main form only if
 * both the single-instance check and the activation check pass. In that case it also starts usage
 * notification and a scheduler that drives the file processor. Objects that need cleanup are
 * gathered in a list as they are created. They are disposed in reverse order whether the form ran
 * or a check failed. The restart check runs last, after resources and logs are released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MileNex;
using MileNex.IO;
using MileNex.Logs;
using JallaVo.Logic;
using JallaVo.Logic.Scheduling;
using JallaVo.UI;
using DorroTia;

namespace JallaVo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Items are added in creation order and disposed newest-first at the end.
            List<IDisposable> objsToDisposeOnEnd = new List<IDisposable>();

            GlobalVariables.Init();

            //Apply culture immediately so everything that uses the culture setting, is loaded with the correct setting
            ProgramSettings.Instance.CultureSettings.ApplyCultureSettings();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            HttpProxySettings.AutoActivateProxy();

            objsToDisposeOnEnd.Add(JustATimer.Instance);
            objsToDisposeOnEnd.Add(ActivationKeyChecker.Checker);

            // The && short-circuits, so activation is checked only after the instance check
            // succeeds; if either fails, Application.Run is skipped but the cleanup below still
            // runs.
            if (CheckSingleInstance(objsToDisposeOnEnd) == true && CheckActivation() == true) {
                CheckRegistration();

                objsToDisposeOnEnd.Add(UsageNotifier.Instance);

                UsageNotifier.Instance.StartNotifying();

                Logic.FileProcessor fp = new Logic.FileProcessor();
                fp.FilesProcessed += new EventHandler<FilesProcessedEventArgs>(FileProcessor_FilesProcessed);

                Scheduler scheduler = new Scheduler();
                scheduler.Schedulable = fp;
                scheduler.Start();

                FTPFileDestination.OnlyUseNetFTP = true;
                DestConnector.RequestCredentials += new EventHandler<RequestCredentialsEventArgs>(DestConnector_RequestCredentials);

                // Blocks until the main form's message loop ends, for example when
                // ProgRestarter.InitiateRestart calls Application.Exit.
                Application.Run(new frmMain(fp, scheduler));
            }

            objsToDisposeOnEnd.Reverse();
            objsToDisposeOnEnd.ForEach(x => x.Dispose());

            ResLocator.CleanupResources();

            Log.DisposeActiveLogs();

            // When MustRestart was set, this starts a hidden cmd.exe that pings to delay briefly
            // and then launches the executable again.
            ProgRestarter.DoRestartIfNecessary();
        }

        private static void DestConnector_RequestCredentials(object sender, RequestCredentialsEventArgs e)
        {
            // The dialog is prefilled from the event; Username and Password are copied back even
            // on cancel, and e.Cancel is true for any result other than OK.
            using (JallaVo.UI.frmPathCredentials creds = new JallaVo.UI.frmPathCredentials(e.Location, e.Username, e.Password)) {
                creds.ShowDialog();
                e.Username = creds.UserName;
                e.Password = creds.Password;
                e.Cancel = !(creds.DialogResult == DialogResult.OK);
            }
        }

        private static void FileProcessor_FilesProcessed(object sender, FilesProcessedEventArgs e)
        {
            // Each processing pass that reports processed files counts as a use of the program.
            UsageNotifier.Instance.NotifyProgIsUsed();
        }

        /// <summary>
        /// The checker is kept in the disposal list so it stays alive for the whole run; a
        /// SingleInstanceCheckerException returns false, with a message shown only when one
        /// instance per PC is enforced, and any other exception is logged and also returns false.
        /// </summary>
        private static bool CheckSingleInstance(List<IDisposable> objsToDisposeOnEnd)
        {
            bool limit = GlobalVariables.LimitOneInstanceOnPC;

            try {
                objsToDisposeOnEnd.Add(new SinglePjlInstanceChecker(true, limit));
            } catch (SingleInstanceCheckerException) {
                if (limit) {
                    MessageBox.Show(ResLocator.GetResStr("Res_Err_OnlyOneInstanceAllowed"), GlobalVariables.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            } catch (Exception ex) {
                ExceptionHandler.LogException(ex);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Fully activated and not in trial or temporary mode passes with no UI; an inactive
        /// activation shows a form and then rereads IsActivationActive; a trial or temporary
        /// activation may show a reminder but always passes.
        /// </summary>
        private static bool CheckActivation()
        {
            bool activationOK = false;

            if (FPActivation.Instance.IsActivated == true && FPActivation.Instance.IsInTrialOrTempActivated == false) {
                activationOK = true;
            } else if (FPActivation.Instance.IsActivationActive == false) {
                //Activation is expired, or not activated and no trial (e.g. the stored number fails the check)
                if (FPActivation.Instance.IsTemporaryActivated == false) {
                    using (ActivationFrm frmActivate = new ActivationFrm()) {
                        frmActivate.ShowDialog();
                    }
                } else {
                    //Expired Temporary Activation -> show remainder
                    using (frmExpirationRemainder itemFrm = new frmExpirationRemainder()) {
                        itemFrm.ShowDialog();
                    }
                }

                activationOK = FPActivation.Instance.IsActivationActive; //In case a temporary key was used, IsActivated will be true, but the remaining time will be ended
            } else {
                //In trial or a temporary activation

                if (FPActivation.Instance.InTrial == true) {
                    using (frmActivationReminder frmReminder = new frmActivationReminder()) {
                        frmReminder.ShowDialog();
                    }
                } else if (FPActivation.Instance.IsTemporaryActivated == true && FPActivation.Instance.RemainingTimeInTicks < 25920000000000L) { //30 days
                    //Temporary Activation -> show remainder
                    using (frmExpirationRemainder itemFrm = new frmExpirationRemainder()) {
                        itemFrm.ShowDialog();
                    }
                }

                activationOK = true;
            }

            return activationOK;
        }

        /// <summary>
        /// Skips everything once registration has been sent; if the user info is not filled in, it
        /// asks for it, otherwise it sends the existing info.
        /// </summary>
        private static void CheckRegistration()
        {
            if (GlobalVariables.HasRegistrationInfoBeenSend == true) {
                return;
            }

            if (UserInfo.Instance.HasBeenFilledIn == false) {
                ShowRegistrationInfoForm();
            } else {
                TryToSendRegistrationInfo();
            }
        }

        private static void ShowRegistrationInfoForm()
        {
            try {
                using (RegistrationInfoFrm regFrm = new RegistrationInfoFrm(UserInfo.Instance)) {
                    regFrm.ShowDialog();
                }
            } catch (Exception ex) {
                // A failing registration form is logged and does not stop startup.
                ExceptionHandler.LogException(ex);
            }
        }

        private static void TryToSendRegistrationInfo()
        {
            Registrator registrator = new Registrator(UserInfo.Instance);
            registrator.SendRegistrationInOtherThread(RegistrationMethod.Webservice);
        }
    }
}
