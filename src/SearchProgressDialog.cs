/*
 * Runs a caller-supplied scan once the dialog is shown, routing its progress reports to the labels
 * and bar and its cancellation through one CancellationTokenSource. The returned list goes to
 * DetectedAdapters, and setting DialogResult closes the modal form with OK, with Cancel (cancel
 * requested or OperationCanceledException) or with Abort (any other exception).
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IpAddressSettingTool
{
    internal partial class SearchProgressDialog : Form
    {
        private readonly Func<IProgress<AdapterScanProgress>, CancellationToken, Task<List<DetectedAdapterInfo>>> m_scanOperation;
        private readonly CancellationTokenSource m_cancellationTokenSource = new CancellationTokenSource();
        public SearchProgressDialog(Func<IProgress<AdapterScanProgress>, CancellationToken, Task<List<DetectedAdapterInfo>>> scanOperation)
        {
            if (scanOperation is null)
            {
                throw new ArgumentNullException(nameof(scanOperation));
            }

            InitializeComponent();
            // Setting CancelButton gives Btn_Cancel DialogResult.Cancel, which would close the dialog at the
            // first click or Esc; every click goes through Btn_Cancel_Click alone instead.
            Btn_Cancel.DialogResult = DialogResult.None;
            m_scanOperation = scanOperation;
            DetectedAdapters = new List<DetectedAdapterInfo>();
        }
        /// <summary>
        /// Starts empty so it is not null when the scan throws; the await in
        /// SearchProgressDialog_Shown replaces it with whatever list the scan returns.
        /// </summary>
        public List<DetectedAdapterInfo> DetectedAdapters { get; private set; }
        private async void SearchProgressDialog_Shown(object sender, EventArgs e)
        {
            // A Progress<T> created on the UI thread posts each report back to that thread, so
            // UpdateProgress can touch controls directly.
            var progress = new Progress<AdapterScanProgress>(UpdateProgress);

            try
            {
                DetectedAdapters = await m_scanOperation(progress, m_cancellationTokenSource.Token);
                // A scan that returns normally after the user pressed cancel still ends as Cancel,
                // though its returned list is kept.
                DialogResult = m_cancellationTokenSource.IsCancellationRequested ? DialogResult.Cancel : DialogResult.OK;
            }
            catch (OperationCanceledException)
            {
                DialogResult = DialogResult.Cancel;
            }
            catch
            {
                DialogResult = DialogResult.Abort;
            }
        }
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Ignores further clicks once cancellation has been requested.
            if (m_cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            Btn_Cancel.Enabled = false;
            Lbl_Status.Text = "キャンセルしています...";
            m_cancellationTokenSource.Cancel();
        }
        private void UpdateProgress(AdapterScanProgress progress)
        {
            if (progress is null)
            {
                return;
            }

            // Clamped before assigning because ProgressBar throws when Value leaves 0..Maximum;
            // for example, Total 0 and Current 3 give Maximum 1 and Value 1.
            var maximum = Math.Max(1, progress.Total);
            var value = Math.Max(0, Math.Min(progress.Current, maximum));
            ProgressBar_Search.Maximum = maximum;
            ProgressBar_Search.Value = value;
            Lbl_Status.Text = $"{progress.IpAddress} を検索中";
            Lbl_Progress.Text = $"（{progress.Current} / {progress.Total}）";
            Lbl_DetectedCount.Text = $"検出：{progress.DetectedCount}台";
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_cancellationTokenSource.Dispose();
            base.OnFormClosed(e);
        }
    }
}
