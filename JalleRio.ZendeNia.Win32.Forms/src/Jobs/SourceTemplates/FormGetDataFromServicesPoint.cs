/*
 * Shows a small borderless waiting window with a spinner while template data is loaded from web
 * services on a background thread. OnLoad starts the spinner and the worker. LoadData sets Success
 * and ErrorMessage, then returns to the UI thread to reset the templates and show an error on
 * failure, and closes the form.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using JalleRio.ZendeNia.Lib.Services;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.SourceTemplates
{
    public partial class FormGetDataFromServicesPoint : Office2007Form
    {
        public FormGetDataFromServicesPoint()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            circularProgress1.IsRunning = true;
            // Pumps pending messages so the form and spinner can paint before the worker thread
            // starts.
            Application.DoEvents();
            _thrLoad = new Thread(LoadData);
            _thrLoad.Start();
        }

        private Thread _thrLoad;
        private void LoadData()
        {
            try
            {
                Success = SourcesTemplates.LoadDataFromWebServices(false);
                ErrorMessage = Success ? null : SourcesTemplates.ErrorMessage;
            }
            catch (ThreadAbortException)
            {
                // On abort the method returns at once, so no Reset, no message and no Close happen
                // here.
                Success = false;
                return;
            }
            catch (Exception ex)
            {
                Success = false;
                ErrorMessage = ex.Message;
            }
            // Invoke runs the block on the UI thread, which owns the dialog and Close, and blocks
            // the worker until it finishes.
            Invoke(new MethodInvoker(() =>
            {
                if (!Success)
                {
                    SourcesTemplates.Reset();
                    _ = MessageBoxEx.Show(this, "Ophalen van gegevens is mislukt." + Environment.NewLine + Environment.NewLine +
                                        "Fout: " + ErrorMessage, "Fout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Close();
            }));

        }


        public bool Success { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
