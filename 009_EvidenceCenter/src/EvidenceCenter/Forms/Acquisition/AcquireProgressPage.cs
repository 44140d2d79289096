/*
 * A wizard page that starts the acquisition task when it becomes active and shows its progress,
 * elapsed time, log text and final status. It acts as the ITaskProgressPresenter for an
 * AcquisitionTool, whose callbacks are marshalled onto the UI thread through CallSynchronized. For
 * mobile devices it hands over to the wizard's shared WaitingPage while the device needs user
 * action, and returns when the backup status reaches InProgress or the task completes. imagingTask
 * marks a running task and stops a second start on reactivation.
 * cancelTasksWhenProgressPageDeactivated separates these internal page switches from the user
 * really leaving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fennetor.IO;
using ElsaTia;
using EvidenceCenter.Acquisition;
using EvidenceCenter.Acquisition.MobileImager;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Forms.Acquisition.Mobile;
using EvidenceCenter.Properties;
using Wizard;
using TaskCompletedEventArgs = EvidenceCenter.Acquisition.TaskCompletedEventArgs;

namespace EvidenceCenter.Forms.Acquisition
{
    public class AcquireProgressPage : InternalWizardPage, ITaskProgressPresenter
    {
        /// <summary>
        /// A new tool is created for each start in OnSetActive, which also attaches the
        /// elapsed-time, completion and log handlers.
        /// </summary>
        AcquisitionTool _acquisitionTool;
        /// <summary>
        /// Non-null while a task started by this page is in progress. Completion events for any
        /// other task are ignored.
        /// </summary>
        BaseTask imagingTask;
        /// <summary>
        /// The folder opened by the lbShowLog link. It is set per acquisition type in OnSetActive
        /// or InitializeMobileProgress.
        /// </summary>
        string destinationFolder;
        /// <summary>
        /// The last device status that was handled, so UpdateWaitingPageStatus reacts only to
        /// changes. It is reset to None on each start.
        /// </summary>
        DeviceBackupStatusValue previousDeviceBackupStatus;
        IContainer components;
        Telerik.WinControls.UI.RadProgressBar pbarTaskProgress;
        Telerik.WinControls.UI.RadLabel lbElapsedTimeTitle;
        Telerik.WinControls.UI.RadLabel lbOperationName;
        Telerik.WinControls.UI.RadPanel pnlSourceImage;
        Telerik.WinControls.UI.RadPanel pnlProgress;
        ManualContentControl manualContent;
        Telerik.WinControls.UI.RadLabel lbTaskStatus;
        Telerik.WinControls.UI.RadLabel lbShowLog;
        Telerik.WinControls.UI.RadTextBox tbLog;
        /// <summary>
        /// Set to false while this page switches to the waiting page, so OnWizardPageChanging does
        /// not treat that switch as leaving and does not cancel or detach the task.
        /// </summary>
        bool cancelTasksWhenProgressPageDeactivated = true;

        public AcquireProgressPage()
        {
            InitializeComponent();
            Name = "AcquireProgressPageName";
            QueryCancel += OnPageQueryCancel;
            // The link opens the destination folder, not the tbLog text.
            lbShowLog.Click += OnOpenFolder;
        }

        void OnOpenFolder(object sender, EventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
                                           {
                                               if (!string.IsNullOrEmpty(destinationFolder))
                                               {
                                                   ProcessStartHelper.Start(destinationFolder);
                                               }
                                           });
        }

        bool IsProgressPageVisible
        {
            get { return true; }
        }


        /// <summary>
        /// Both outputs stay false when there is no tool or no running task. When a task runs, the
        /// user is asked to confirm. On OK the cancellation runs under a modal notification and
        /// waits for the task to finish, then imagingTask is cleared. On any other answer
        /// userRejectsCancelling is set and the task keeps running.
        /// </summary>
        void AskToStopRunningTaskIfAny(out bool userRejectsCancelling, out bool hasRunningTasks)
        {
            userRejectsCancelling = false;
            hasRunningTasks = false;
            if (!IsProgressPageVisible)
                return;
            if (_acquisitionTool != null)
                if (_acquisitionTool.HasRunningTasks())
                {
                    hasRunningTasks = true;
                    using (QuestionForm dlg = new QuestionForm(Terms.AreYouShureToCancelAcquisition, Terms.AcquisitionInProgress, false))
                    {
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            AsyncHelper.ExecuteWithModalNotification(
                                Wizard.GetForm(),
                                (ILongOperationNotifier operationNotifier) =>
                                {
                                    operationNotifier.ShowStatus(Terms.CancellingAcquisitionTask);
                                    _acquisitionTool.CancelCurrentTaskAndWaitCompleted();
                                    return 0;
                                }, "BAT task cancellation");

                            ResetCurrentTask();
                        }
                        else
                        {
                            userRejectsCancelling = true;
                        }
                    }
                }
        }

        void OnPageQueryCancel(object sender, CancelEventArgs e)
        {
            ExceptionHelper.SafeUIHandler(() =>
            {
                if (Wizard is AcquisitionWizard acquisitionWizard && acquisitionWizard.IsStandalone)
                {
                    AskToStopRunningTaskIfAny(out var userRejectsCancelling, out var hasRunningTasks);
                    // In standalone mode closing is refused whenever a task was running, even
                    // after the user agreed to stop it, so the wizard stays open to show the
                    // outcome. It closes only when nothing was running.
                    e.Cancel = hasRunningTasks || userRejectsCancelling;
                }
                else
                {
                    // Outside standalone mode the task is not cancelled. It is detached from this
                    // wizard's UI and the page forgets it.
                    ResetCurrentTask();
                    _acquisitionTool.DisconnectCurrentTaskFromWizardUi();
                }
            });
        }


        void OnLogTextReady(object sender, LogFileMonitorEventArgs e)
        {
            CallSynchronized(() =>
            {
                ExceptionHelper.SafeLoggedFileHandler(() =>
                {
                    // Log chunks arrive from the tool and are appended in order on the UI thread.
                    tbLog.AppendText(e.Text);
                });
            });
        }


        void ResetCurrentTask()
        {
            imagingTask = null;
            // Clearing imagingTask lets the next OnSetActive start a fresh task and reverts the
            // Exit button text.
            UpdateExitButtonText(false);
        }

        public override void OnSetActive(CancelEventArgs e)
        {
            base.OnSetActive(e);
            // Reactivation while a task is tracked, for example when coming back from the waiting
            // page, must not start a second task.
            if (imagingTask != null)
                return;

            var wizardOptions = ((AcquisitionWizard)Wizard).AcquisitionOptions;
            _acquisitionTool = new AcquisitionTool();
            _acquisitionTool.TaskElapsedTimeChanged += OnTaskElapsedTimeChanged;
            _acquisitionTool.AcquisitionCompleted += OnAcquisitionCompleted;
            _acquisitionTool.LogTextReady += OnLogTextReady;
            // All progress widgets are reset before the type-specific setup, so leftovers from a
            // previous run are cleared.
            SetElapsedTime("0");
            previousDeviceBackupStatus = DeviceBackupStatusValue.None;
            lbTaskStatus.Visible = false;
            lbShowLog.Visible = false;
            pbarTaskProgress.Value1 = 0;
            pbarTaskProgress.Visible = true;
            tbLog.Clear();
            UpdateUI();

            if (wizardOptions != null)
            {
                // Disk, Mobile and Cloud each set the visuals and destinationFolder. Any other
                // type throws before a task is started.
                switch (wizardOptions.AcquisitionType)
                {
                    case AcquisitionType.Disk:
                        manualContent.Visible = false;
                        manualContent.PictureControl.Image = null;
                        tbLog.Visible = true;
                        pnlSourceImage.BackgroundImage = global::EvidenceCenter.Properties.Resources.hdd1;
                        // For disk images the folder is the directory of the image file path.
                        destinationFolder = System.IO.Path.GetDirectoryName(wizardOptions.DiskOptions.DestinationImageFilePath);
                        Banner.Subtitle = Terms.DoNotDetachTheDeviceWhileTheToolAcquiresData;
                        break;
                    case AcquisitionType.Mobile:
                        InitializeMobileProgress(wizardOptions);
                        break;
                    case AcquisitionType.Cloud:
                        destinationFolder = wizardOptions.CloudOptions.TargetFolder;
                        manualContent.Visible = false;

                        manualContent.PictureControl.Image = null;
                        tbLog.Visible = true;

                        pnlSourceImage.BackgroundImage = global::EvidenceCenter.Properties.Resources.cloudacquire;
                        lbOperationName.Text = Terms.CloudImagerTaskName;
                        Banner.Subtitle = Terms.DoNotDisconnectFromInternentWhileTheToolAcquiresData;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }



            // Passing this page as the presenter routes the tool's progress and status callbacks
            // here. The start happens only after the UI above is prepared.
            imagingTask = _acquisitionTool.StartAcquisitionTask(
                   this,
                   wizardOptions,
                   IsProgressPageVisible);
            if (!IsProgressPageVisible)
                Wizard.Close();

            // When no task is returned, the labels and the Exit button text are left unchanged.
            if (imagingTask != null)
            {
                pbarTaskProgress.Value1 = 0;

                lbOperationName.Text = imagingTask.TaskName;
                Banner.Title = imagingTask.TaskName;
                UpdateExitButtonText(true);
            }

            // The task is handed on even when it is null.
            Program.AnalyzeDataAfterAcquire((AcquisitionWizard)Wizard, imagingTask);
        }

        void UpdateExitButtonText(bool taskInProgress)
        {
            AcquisitionWizard wizard = (AcquisitionWizard)Wizard;
            wizard.SetExitButtonText(taskInProgress);
        }

        /// <summary>
        /// Android without root dd shows manual instructions instead of the log. Android uses the
        /// directory of DestinationPath. Apple uses DestinationPath joined with the device name, so
        /// "D:\Backups" and "Phone1" give "D:\Backups\Phone1". Any other device type leaves
        /// destinationFolder as it was. The waiting page is shown in every case.
        /// </summary>
        void InitializeMobileProgress(AcquisitionWizardOptions wizardOptions)
        {
            if (wizardOptions.MobileOptions.DeviceType == EvidenceCenter.Acquisition.MobileImager.DeviceType.AndroidDevice)
            {
                if (wizardOptions.MobileOptions.UseRootDdAcquisition)
                {
                    tbLog.Visible = true;
                    manualContent.Visible = false;

                    pnlSourceImage.BackgroundImage = global::EvidenceCenter.Properties.Resources.rooted_android_image;
                }
                else
                {
                    tbLog.Visible = false;

                    manualContent.Visible = true;
                    manualContent.TextControl.Text = Terms.RunningAndroidBackupProcess;
                    manualContent.PictureControl.Image = global::EvidenceCenter.Properties.Resources.AndroidAcquisitionUnfortunatelyAppHasStopped;

                    pnlSourceImage.BackgroundImage = global::EvidenceCenter.Properties.Resources.android_image;
                }
                destinationFolder = System.IO.Path.GetDirectoryName(wizardOptions.MobileOptions.DestinationPath);
            }
            else if (wizardOptions.MobileOptions.DeviceType == EvidenceCenter.Acquisition.MobileImager.DeviceType.AppleDevice)
            {
                tbLog.Visible = true;
                manualContent.Visible = false;

                pnlSourceImage.BackgroundImage = global::EvidenceCenter.Properties.Resources.apple_image;
                destinationFolder = Path.Combine(wizardOptions.MobileOptions.DestinationPath, wizardOptions.MobileOptions.SourceDeviceName);
            }

            ShowWaitingPage(Terms.MobileDeviceInitialization, Terms.WaitMobileDeviceInitializationFinished);
            Banner.Subtitle = Terms.DoNotDetachTheDeviceWhileTheToolAcquiresData;
        }

        void SetElapsedTime(string timeValueStr)
        {
            lbElapsedTimeTitle.Text = String.Format(Terms.AcquisitionElapsedTimeX, timeValueStr);
        }

        void OnTaskElapsedTimeChanged(object sender, TaskElapsedTimeArgs e)
        {
            CallSynchronized(() =>
            {
                ExceptionHelper.SafeLoggedFileHandler(() =>
                {
                    SetElapsedTime(e.ElapsedTimeStr);
                });
            });
        }

        void UpdateUI()
        {
            EnableOkButton();
        }

        /// <summary>
        /// Next stays disabled on this page, Finish is off, and Back is enabled only when a
        /// previous page exists.
        /// </summary>
        void EnableOkButton()
        {
            SetWizardButtons(WizardButtons.Next, true, false);
            SetWizardButtons(WizardButtons.Finish, false, false);
            bool btnEnabled = PreviousPage != null;
            SetWizardButtons(WizardButtons.Back, true, btnEnabled);
        }

        public void AddTask(ITask task)
        {
            ExceptionHelper.SafeLoggedFileHandler(() =>
            {
            });
        }

        /// <summary>
        /// An empty CurrentOperation keeps the previous label text. The percentage is capped at
        /// 100, so 130 shows as 100.
        /// </summary>
        public void UpdateProgress(TaskInformation taskInformation)
        {
            CallSynchronized(() =>
            {
                ExceptionHelper.SafeLoggedHandler(() =>
                {
                    if (!string.IsNullOrEmpty(taskInformation.CurrentOperation))
                    {
                        lbOperationName.Text = taskInformation.CurrentOperation;
                    }

                    pbarTaskProgress.Value1 = Math.Min(100, taskInformation.PercentsCompleted);
                });
            });
        }


        void OnAcquisitionCompleted(object sender, TaskCompletedEventArgs e)
        {
            CallSynchronized(() =>
            {
                ExceptionHelper.SafeUIHandler(() =>
                {
                    // Completions from a task this page no longer tracks, after a reset or a
                    // restart, are ignored.
                    if (e.Task != imagingTask)
                        return;

                    // Leaving the waiting page first ensures the final status is visible on this
                    // page. The progress bar is then swapped for the status label and the folder
                    // link.
                    ShowProgressPage();
                    pbarTaskProgress.Visible = false;
                    lbShowLog.Visible = true;
                    lbTaskStatus.Visible = true;

                    int percentsCompleted = 100;
                    lbTaskStatus.Text = UiHelper.GetOperationName(e.Task.TaskStatus, ref percentsCompleted);

                    manualContent.Visible = false;
                    tbLog.Visible = true;
                    ResetCurrentTask();
                });
            });
        }


        /// <summary>
        /// Disposed pages drop the action. From a worker thread Invoke blocks the caller until the
        /// UI thread has run it. On the UI thread it runs inline.
        /// </summary>
        void CallSynchronized(Action act)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                Invoke(act);
            }
            else
            {
                act();
            }
        }


        public void UpdateCustomData(object data)
        {
            // Custom data of any type other than DeviceBackupStatus is ignored.
            DeviceBackupStatus statusData = data as DeviceBackupStatus;
            if (statusData != null)
            {
                CallSynchronized(() =>
                {
                    UpdateWaitingPageStatus(statusData.CurrentStatus);
                });
            }
        }

        void UpdateWaitingPageStatus(DeviceBackupStatusValue status)
        {
            // A repeated status does nothing. Statuses not listed below, such as None, are only
            // recorded.
            if (previousDeviceBackupStatus != status)
            {
                switch (status)
                {
                    case DeviceBackupStatusValue.WaitingForAuth:
                        ShowWaitingPage(Terms.WaitingForConsentDebugging, Terms.ConfirmAuthorizationOnAndroidDevice,
                            Terms.AcquisitionAllowUsbDebugging, Resources.AndroidAcquisitionAllowUsbDebugging);
                        break;

                    case DeviceBackupStatusValue.WaitingForConfirmBackup:
                        ShowWaitingPage(Terms.WaitingForConfirmationToStartTheBackup, Terms.ConfirmStartBackupProcessOnAndroidDevice,
                            Terms.AcquisitionConfirmBackup, Resources.AndroidAcquisitionConfirmBackup);
                        break;

                    case DeviceBackupStatusValue.WaitingForUnlockDevice:
                        ShowWaitingPage(Terms.WaitingForUnlockYourDevice, Terms.UnlockMobileDeviceForBackup,
                            Terms.UnlockMobileDeviceForBackup, Resources.AppleAcquisitionUnlockDevice);
                        break;

                    case DeviceBackupStatusValue.WaitingForTrustThePc:
                        ShowWaitingPage(Terms.WaitingForTrustThePc, Terms.TrustThisComputer,
                            Terms.TrustThisComputer, Resources.AppleAcquisitionTrustThisComputer);
                        break;

                    case DeviceBackupStatusValue.InProgress:
                        ShowProgressPage();
                        break;
                    case DeviceBackupStatusValue.NeedToReplugDevice:
                        // A replug request right after WaitingForAuth leaves the authorization
                        // prompt on screen. The status is still recorded, so a later repeat of
                        // NeedToReplugDevice is ignored too.
                        if (previousDeviceBackupStatus != DeviceBackupStatusValue.WaitingForAuth)
                            ShowWaitingPage(Terms.ReplugDeviceTitle,
                                Terms.ReplugDeviceSubtitle, Terms.ReplugDeviceSubtitle, Resources.ReplugUsb);
                        break;
                }

                previousDeviceBackupStatus = status;
            }
        }

        /// <summary>
        /// At least one WaitingPage must be among the wizard pages, or First throws. When both
        /// manual arguments are null the manual area is hidden. The title also fills the third
        /// SetTitles argument.
        /// </summary>
        public void ShowWaitingPage(string title, string subtitle, string manualContentText = null, Image manualContentImage = null)
        {
            CallSynchronized(() =>
            {
                // Cleared before switching pages, so the page change this causes skips the cancel
                // logic in OnWizardPageChanging.
                cancelTasksWhenProgressPageDeactivated = false;

                var waitingPage = Wizard.Pages.OfType<WaitingPage>().First();
                waitingPage.SetTitles(title, subtitle, title);

                waitingPage.WaitingImage = pnlSourceImage.BackgroundImage;

                if (manualContentText != null || manualContentImage != null)
                {
                    waitingPage.SetManualContent(manualContentText, manualContentImage);
                }
                else
                {
                    waitingPage.ManualContentVisible = false;
                }

                if (!waitingPage.PageIsActive)
                {
                    // The switch is sent as a Back operation targeting the page named
                    // "WaitingPage", and only when that page is not already active.
                    Wizard.SetActivePage(new WizardPageEventArgs
                    {
                        Cancel = false,
                        NewPage = "WaitingPage",
                        PageEventOpType = PageEventOpType.Back
                    });
                }
                waitingPage.Activate();

                // Exit and Back are disabled while the device waits for user action.
                SetWizardButtons(WizardButtons.Exit, true, false);
                SetWizardButtons(WizardButtons.Back, true, false);
            });
        }

        public void ShowProgressPage()
        {
            CallSynchronized(() =>
            {
                // Re-armed before going back, so leaving this page afterwards again asks about or
                // detaches the running task.
                cancelTasksWhenProgressPageDeactivated = true;
                SetWizardButtons(WizardButtons.Exit, true, true);
                SetWizardButtons(WizardButtons.Back, true, true);

                var waitingPage = Wizard.Pages.OfType<WaitingPage>().First();
                if (waitingPage.PageIsActive)
                {
                    // Going back from the waiting page reactivates this page. The imagingTask
                    // guard in OnSetActive stops that from restarting the task.
                    waitingPage.Back();
                }
            });
        }

        public override void OnWizardPageChanging(WizardPageEventArgs e)
        {
            base.OnWizardPageChanging(e);

            // Internal switches to the waiting page return here without touching the task.
            if (!cancelTasksWhenProgressPageDeactivated)
                return;

            AcquisitionWizard wizard = (AcquisitionWizard)Wizard;
            if (wizard != null)
            {
                if (wizard.IsStandalone)
                {
                    AskToStopRunningTaskIfAny(out var userRejectsCancelling, out var hasRunningTasks);
                    // Unlike OnPageQueryCancel, the page change is blocked only when the user
                    // declines. A confirmed cancellation lets the change go ahead.
                    e.Cancel = userRejectsCancelling;
                }
                else
                {
                    ResetCurrentTask();
                    _acquisitionTool.DisconnectCurrentTaskFromWizardUi();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AcquireProgressPage));
            pbarTaskProgress = new Telerik.WinControls.UI.RadProgressBar();
            lbShowLog = new Telerik.WinControls.UI.RadLabel();
            lbElapsedTimeTitle = new Telerik.WinControls.UI.RadLabel();
            lbOperationName = new Telerik.WinControls.UI.RadLabel();
            pnlSourceImage = new Telerik.WinControls.UI.RadPanel();
            pnlProgress = new Telerik.WinControls.UI.RadPanel();
            lbTaskStatus = new Telerik.WinControls.UI.RadLabel();
            manualContent = new ManualContentControl();
            tbLog = new Telerik.WinControls.UI.RadTextBox();
            ((ISupportInitialize)pbarTaskProgress).BeginInit();
            ((ISupportInitialize)lbShowLog).BeginInit();
            ((ISupportInitialize)lbElapsedTimeTitle).BeginInit();
            ((ISupportInitialize)lbOperationName).BeginInit();
            ((ISupportInitialize)pnlSourceImage).BeginInit();
            ((ISupportInitialize)pnlProgress).BeginInit();
            pnlProgress.SuspendLayout();
            ((ISupportInitialize)lbTaskStatus).BeginInit();
            ((ISupportInitialize)tbLog).BeginInit();
            SuspendLayout();
            // 
            // pbarTaskProgress
            // 
            resources.ApplyResources(pbarTaskProgress, "pbarTaskProgress");
            pbarTaskProgress.Name = "pbarTaskProgress";
            pbarTaskProgress.Value1 = 50;
            // 
            // lbShowLog
            // 
            resources.ApplyResources(lbShowLog, "lbShowLog");
            lbShowLog.Cursor = Cursors.Hand;
            lbShowLog.ForeColor = Color.Blue;
            lbShowLog.Name = "lbShowLog";
            lbShowLog.TabStop = true;
            // 
            // lbElapsedTimeTitle
            // 
            resources.ApplyResources(lbElapsedTimeTitle, "lbElapsedTimeTitle");
            lbElapsedTimeTitle.Name = "lbElapsedTimeTitle";
            // 
            // lbOperationName
            // 
            resources.ApplyResources(lbOperationName, "lbOperationName");
            lbOperationName.Name = "lbOperationName";
            // 
            // pnlSourceImage
            // 
            resources.ApplyResources(pnlSourceImage, "pnlSourceImage");
            pnlSourceImage.Name = "pnlSourceImage";
            ((Telerik.WinControls.Primitives.BorderPrimitive)pnlSourceImage.GetChildAt(0).GetChildAt(1)).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // pnlProgress
            // 
            resources.ApplyResources(pnlProgress, "pnlProgress");
            pnlProgress.Controls.Add(lbShowLog);
            pnlProgress.Controls.Add(lbTaskStatus);
            pnlProgress.Controls.Add(lbOperationName);
            pnlProgress.Controls.Add(lbElapsedTimeTitle);
            pnlProgress.Controls.Add(pbarTaskProgress);
            pnlProgress.Name = "pnlProgress";
            ((Telerik.WinControls.Primitives.BorderPrimitive)pnlProgress.GetChildAt(0).GetChildAt(1)).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // lbTaskStatus
            // 
            resources.ApplyResources(lbTaskStatus, "lbTaskStatus");
            lbTaskStatus.Name = "lbTaskStatus";
            // 
            // manualContent
            // 
            resources.ApplyResources(manualContent, "manualContent");
            manualContent.Name = "manualContent";
            manualContent.PictureControlVisible = true;
            // 
            // tbLog
            // 
            resources.ApplyResources(tbLog, "tbLog");
            tbLog.Multiline = true;
            tbLog.Name = "tbLog";
            tbLog.ReadOnly = true;
            tbLog.ScrollBars = ScrollBars.Vertical;
            tbLog.WordWrap = false;
            // 
            // AcquireProgressPage
            // 
            Controls.Add(tbLog);
            Controls.Add(manualContent);
            Controls.Add(pnlProgress);
            Controls.Add(pnlSourceImage);
            Name = "AcquireProgressPage";
            resources.ApplyResources(this, "$this");
            Controls.SetChildIndex(pnlSourceImage, 0);
            Controls.SetChildIndex(pnlProgress, 0);
            Controls.SetChildIndex(manualContent, 0);
            Controls.SetChildIndex(tbLog, 0);
            ((ISupportInitialize)pbarTaskProgress).EndInit();
            ((ISupportInitialize)lbShowLog).EndInit();
            ((ISupportInitialize)lbElapsedTimeTitle).EndInit();
            ((ISupportInitialize)lbOperationName).EndInit();
            ((ISupportInitialize)pnlSourceImage).EndInit();
            ((ISupportInitialize)pnlProgress).EndInit();
            pnlProgress.ResumeLayout(false);
            pnlProgress.PerformLayout();
            ((ISupportInitialize)lbTaskStatus).EndInit();
            ((ISupportInitialize)tbLog).EndInit();
            ResumeLayout(false);
        }
    }
}
