/*
 * A dialog that retries the app server connection on a BackgroundWorker. Each round counts down,
 * calls DALC.TestConnection and reports status text to lbStatus through ReportProgress. It sets
 * ConnectionResolution to Standard on success, or to Offline when the offline system is enabled.
 * When the worker returns, the form closes; closing the form cancels the worker. If the dialog
 * closes before either outcome, ConnectionResolution keeps its initial value, Default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace RALVONO.Staff.StaffSignIn
{
	public partial class ConnectionProblem : Form
	{
		public enum ConnectionResolutionEnum
		{
			Default,
			Standard,
			Offline,
			Quit
		}
		private CSignInApp app;
		BackgroundWorker worker;
        /// <summary>
        /// Written on the worker thread and meant to be read once the dialog has closed.
        /// </summary>
        public ConnectionResolutionEnum ConnectionResolution;

		private Point OldFormLocation { get; set; }
		private Size OldFormSize { get; set; }
		public ConnectionProblem()
		{
			InitializeComponent();
		}

		private void ConnectionProblem_Load(object sender, EventArgs e)
		{
			this.app = CSignInApp.GetInstance;

			// A new worker is created on each Load, and its DoWork loop runs until cancellation,
			// success or offline mode.
			this.worker = new BackgroundWorker();
			this.worker.DoWork += new DoWorkEventHandler(this.testConnection);
			this.worker.ProgressChanged += new ProgressChangedEventHandler(this.progressChanged);
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.RunWorkerAsync();
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.workerComplete);
			// However the dialog is closed, the connection test stops with it.
			this.FormClosing += delegate { this.worker.CancelAsync(); };
		}

		void workerComplete(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
		{
			// Runs whenever DoWork returns, whether by break, by return after cancellation or by
			// an exception.
			this.Close();
		}

		void progressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
		{
			// Each status string passed to ReportProgress ends up in lbStatus.
			this.lbStatus.Text = progressChangedEventArgs.UserState.ToString();
		}

		void testConnection(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			int currentUrlID = -1;
			int defaultUrlID = -1;

			var config = new Staff.Shared.CAppServerConnectionConfig(this.app.Registry);
			currentUrlID = config.CurrentUrl;
			defaultUrlID = config.DefaultUrlID;

			// The configured default URL ID is kept only if it appears among the URL options.
			// Otherwise it falls back to 5 when the current ID is 6, and to 6 in all other cases.
			bool defaultExists = false;
			foreach (Shared.ValueLabel vl in config.GetUrlOptions())
			{
				if (vl.Value.Equals(config.DefaultUrlID.ToString()) && !defaultExists)
				{
					defaultExists = true;
				}
			}
			if (!defaultExists)
			{
				if (config.CurrentUrl == 6)
				{
					defaultUrlID = 5;
				}
				else
				{
					defaultUrlID = 6;
				}
			}

			while (!worker.CancellationPending)
			{
                // Counts down 5 seconds before each test and exits at once if cancellation is
                // requested.
                for (int i = 5; 0 < i; i--)
                {
			        worker.ReportProgress(0, "Starter test om " + i + "...");
			        Thread.Sleep(1000);
			        if (worker.CancellationPending)
			        {
			            return;
			        }
			    }

			    // Read on every round; the Guid constructor throws if the registry text is not in
			    // GUID format, which ends the worker.
			    Guid clientGuid = new Guid(this.app.Registry.GetStringRegistryValue("SignInClientGUID"));

			    worker.ReportProgress(0, "Tester forbindelse " + config.getUrlLabelByUrlID(currentUrlID) + "...");
			    try
			    {
			        // An online result ends the loop with Standard. A result of 1 is reported as
			        // server OK but database silent, followed by a 2-second pause. Exceptions are
			        // swallowed, so a failed test simply moves on to the next steps.
			        int result = this.app.DALC.TestConnection();
			        if (result == Shared.ConnectType.Online)
			        {
			            worker.ReportProgress(0, "Forbindelse oprettet til:" + config.getUrlLabelByUrlID(currentUrlID) + "!");
			            ConnectionResolution = ConnectionResolutionEnum.Standard;
			            break;
			        }
			        else  if (result == 1)
			        {
			            worker.ReportProgress(0, config.getUrlLabelByUrlID(currentUrlID) + "OK, men databasen svarer ikke");
			            Thread.Sleep(2000);
			        }
			    }
			    catch
			    {
			    }
			    // test for default
			    if (currentUrlID != defaultUrlID)
			    {
			        // Runs only when the current and default IDs differ, resolving the default URL
			        // ID against the app server version string.
			        config.GetUrlResolved(app.AppServerVersionString, defaultUrlID.ToString());
			        worker.ReportProgress(0, "Tester forbindelse " + config.getUrlLabelByUrlID(defaultUrlID) + "...");
			    }

			    // go to offline mode
			    if (this.app.Settings.UseOfflineSystem)
			    {
			        // Offline is set only if not yet cancelled. After a 3-second countdown the
			        // loop ends regardless, which closes the form.
			        if (!worker.CancellationPending)
			        {
			            ConnectionResolution = ConnectionResolutionEnum.Offline;
			        }
			        for (int wait = 3; 0 < wait; wait--)
			        {
			            worker.ReportProgress(0, "Ingen forbindelse fundet. Denne klient går i offline tilstand. (" + wait + ")");
			            Thread.Sleep(1000);
			            if (worker.CancellationPending)
			            {
			                break;
			            }
			        }
			        break;
			    }

			    // Without the offline system, the worker waits 10 seconds and then starts a new
			    // round, repeating until it connects or is cancelled.
			    for (int wait = 10; 0 < wait; wait--)
			    {
			        worker.ReportProgress(0, "Ingen forbindelse fundet." + (wait + 5) + ")");
			        Thread.Sleep(1000);
			        if (worker.CancellationPending)
			        {
			            return;
			        }
			    }
			}
        }

        private void button1_Click(object sender, EventArgs e)
		{
			// Closing the form triggers FormClosing, which requests cancellation of the worker.
			this.Close();
		}

	}
}
