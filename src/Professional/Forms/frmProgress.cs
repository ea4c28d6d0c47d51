/*
 * Shows the progress of a long operation in a window driven by Global.data's EventMsg events. The
 * constructor subscribes, and FormClosed unsubscribes, so the handler lives exactly as long as the
 * window. ProcessEvent may be raised on a worker thread. It filters for Progress events and passes
 * them to Progress on the UI thread. Progress reads the mode from Data1, the number from Data2 and
 * the two captions from Data3 and Data4.
 */
using System;
using System.Windows.Forms;

using Common;
using Common.Global;

namespace Professional.Forms
{
    /// <summary>
    /// Modeless progress window. It follows the progress events of Global.data (Start: titles,
    /// Maximum, Step: position, Prepare: titles, Close: closes itself). Cancel stops the running
    /// transfer through data.stopTransfer.
    /// </summary>
    public partial class frmProgress : Form
    {
        /// <summary>
        /// Read only in frmProgress_Load, so it must be set before the window is first shown;
        /// changing it later has no effect.
        /// </summary>
        public bool showCancelButton = false;

        public frmProgress()
        {
            InitializeComponent();
            // subscribed here, so the events that follow Create are not missed
            Common.Global.data.EventMsg += ProcessEvent;
        }

        /// <summary>
        /// Everything runs in one try block. If the resource lookup throws, the button's visibility
        /// and the window caption keep their designer values.
        /// </summary>
        private void frmProgress_Load(object sender, EventArgs e)
        {
            try
            {
                button_Cancel.Text = Resource.GetString("IDS_Cancel");
                button_Cancel.Visible = showCancelButton;
                Text = Application.ProductName;
            }
            catch { }
        }

        private void frmProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this, Global.data would keep calling into a closed form and keep it
            // reachable.
            Common.Global.data.EventMsg -= ProcessEvent;
        }

        private void ProcessEvent(object sender, EventArgs e)
        {
            // The event's sender is the DataInfo payload itself, not the object raising the event;
            // any other payload or event type is ignored.
            DataInfo di = sender as DataInfo;
            if (di != null && di.EventType == DataInfo.Events.Progress)
            {
                try
                {
                    // BeginInvoke queues the update without blocking the raising thread, so a
                    // transfer is not held up by the UI.
                    if (InvokeRequired)
                    {
                        BeginInvoke(new DataInfo.DataInfoInvokeHandlerEx(Progress), di);
                    }
                    else
                    {
                        Progress(di);
                    }
                }
                catch { }
            }
        }

        private void Progress(DataInfo parDi)
        {
            try
            {
                // A missing or non-int Data2 counts as 0.
                int value = (parDi.Data2 is int) ? (int)parDi.Data2 : 0;
                switch ((DataInfo.ProgressMode)parDi.Data1)
                {
                    case DataInfo.ProgressMode.Start:
                    case DataInfo.ProgressMode.Prepare:
                        label_Title.Text = parDi.Data3 as string;
                        label_Text.Text = parDi.Data4 as string;
                        // A new phase starts the bar from empty again.
                        progressBar.Value = progressBar.Minimum;
                        break;
                    case DataInfo.ProgressMode.Maximum:
                        // Keeps the maximum at least 1; for example, a reported total of 0 gives
                        // Maximum 1.
                        progressBar.Maximum = Math.Max(value, 1);
                        progressBar.Value = progressBar.Minimum;
                        break;
                    case DataInfo.ProgressMode.Step:
                        // Clamps because ProgressBar.Value throws outside Minimum..Maximum. With a
                        // maximum of 50, a value of 72 gives 50 and -3 gives 0.
                        progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value));
                        break;
                    case DataInfo.ProgressMode.Close:
                        // Closing raises FormClosed, which removes the event subscription.
                        Close();
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// The button is disabled after one click; the window itself stays open until a Close
        /// progress event arrives.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Common.Global.data.stopTransfer = true;
            button_Cancel.Enabled = false;
        }
    }
}
