/*
 * Runs a caller-supplied write over a known number of targets once the dialog is shown, routing
 * progress reports to the labels and bar. When the work ends, the form stays open:
 * CompleteOperation stores OK, Cancel or Abort in OperationResult, shows a summary and turns the
 * cancel button into a close button whose click closes the form with that result. Cancellation is
 * cooperative, through one CancellationTokenSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IpAddressSettingTool
{
    internal partial class WriteProgressDialog : Form
    {
        /// <summary>
        /// Expected number of targets, used both to judge whether a cancel cut the run short and to
        /// count unprocessed targets.
        /// </summary>
        private readonly int m_totalTargetCount;
        private readonly Func<IProgress<AdapterWriteProgress>, CancellationToken, Task<List<AdapterWriteResult>>> m_writeOperation;
        private readonly CancellationTokenSource m_cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Set by CompleteOperation; it switches Btn_Cancel_Click from requesting cancellation to
        /// closing the form.
        /// </summary>
        private bool m_operationCompleted;
        public WriteProgressDialog(
            int totalTargetCount,
            Func<IProgress<AdapterWriteProgress>, CancellationToken, Task<List<AdapterWriteResult>>> writeOperation)
        {
            if (writeOperation is null)
            {
                throw new ArgumentNullException(nameof(writeOperation));
            }

            InitializeComponent();
            // Setting CancelButton gives Btn_Cancel DialogResult.Cancel, which would close the dialog at the
            // first click or Esc; every click goes through Btn_Cancel_Click alone instead.
            Btn_Cancel.DialogResult = DialogResult.None;
            m_totalTargetCount = totalTargetCount;
            m_writeOperation = writeOperation;
            Results = new List<AdapterWriteResult>();
            OperationResult = DialogResult.None;
        }
        public List<AdapterWriteResult> Results { get; private set; }
        /// <summary>
        /// Stays None until completion and is kept apart from DialogResult so the form remains open
        /// on the summary; it is copied to DialogResult only when the user closes the form.
        /// </summary>
        public DialogResult OperationResult { get; private set; }
        private async void WriteProgressDialog_Shown(object sender, EventArgs e)
        {
            var progress = new Progress<AdapterWriteProgress>(UpdateProgress);

            try
            {
                Results = await m_writeOperation(progress, m_cancellationTokenSource.Token);
                // A cancel counts only if it cut the run short: for example, 5 targets with cancel
                // pressed during the last write still return 5 results, so the outcome is OK.
                var isCancelled = m_cancellationTokenSource.IsCancellationRequested && Results.Count < m_totalTargetCount;

                CompleteOperation(isCancelled ? DialogResult.Cancel : DialogResult.OK);
            }
            catch
            {
                // Any exception, OperationCanceledException included, ends as Abort, and Results
                // keeps what it held before the await, initially an empty list.
                CompleteOperation(DialogResult.Abort);
            }
        }
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            if (m_operationCompleted)
            {
                // Enter and Esc also land here, since the button is the CancelButton and, after
                // completion, the AcceptButton.
                DialogResult = OperationResult;
                Close();
                return;
            }

            if (m_cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            // Stays disabled until CompleteOperation re-enables it as the close button.
            Btn_Cancel.Enabled = false;
            Lbl_Status.Text = "現在の機器への書き込み完了後に停止します...";
            m_cancellationTokenSource.Cancel();
        }
        private void UpdateProgress(AdapterWriteProgress progress)
        {
            if (progress is null)
            {
                return;
            }

            // Value is kept inside 0..max(1, Total) because ProgressBar throws outside its range;
            // for example, Current 7 of Total 5 shows a full bar.
            var maximum = Math.Max(1, progress.Total);
            var value = Math.Max(0, Math.Min(progress.Current, maximum));
            ProgressBar_Write.Maximum = maximum;
            ProgressBar_Write.Value = value;
            Lbl_Status.Text = $"{progress.CurrentIpAddress} → {progress.NewIpAddress} へ書き込み中";
            Lbl_Progress.Text = $"（{progress.Current} / {progress.Total}）";
            Lbl_ResultCount.Text = $"成功：{progress.SuccessCount}台　失敗：{progress.FailureCount}台";
        }
        private void CompleteOperation(DialogResult operationResult)
        {
            OperationResult = operationResult;
            m_operationCompleted = true;
            // Derived from Results rather than from the last progress report: for example, 10
            // targets and 6 results with 2 failures give 6/10, success 4, failure 2 and
            // unprocessed 4.
            var completedCount = Math.Min(Results.Count, m_totalTargetCount);
            var successCount = Results.Count(result => result.Success);
            var failureCount = Results.Count - successCount;
            var unprocessedCount = m_totalTargetCount - Results.Count;
            ProgressBar_Write.Maximum = Math.Max(1, m_totalTargetCount);
            ProgressBar_Write.Value = Math.Max(0, Math.Min(completedCount, ProgressBar_Write.Maximum));
            Lbl_Progress.Text = $"（{completedCount} / {m_totalTargetCount}）";

            if (operationResult == DialogResult.Abort)
            {
                Text = "書き込みエラー";
                Lbl_Status.Text = "書き込み処理中に予期しないエラーが発生しました。";
                Lbl_ResultCount.Text = $"成功：{successCount}台　失敗：{failureCount}台";
            }
            else if (operationResult == DialogResult.Cancel)
            {
                Text = "書き込み中断";
                Lbl_Status.Text = "書き込みを中断しました。";
                Lbl_ResultCount.Text = $"成功：{successCount}台　失敗：{failureCount}台　未処理：{unprocessedCount}台";
            }
            else if (failureCount > 0)
            {
                Text = "書き込み完了";
                Lbl_Status.Text = "書き込みが完了しました（一部失敗）。";
                Lbl_ResultCount.Text = $"成功：{successCount}台　失敗：{failureCount}台";
            }
            else
            {
                Text = "書き込み完了";
                Lbl_Status.Text = "書き込み完了。成功した機器は再起動します。";
                Lbl_ResultCount.Text = $"成功：{successCount}台　失敗：0台";
            }

            // Re-enabled even after a cancel request disabled it, so the summary can be dismissed.
            Btn_Cancel.Enabled = true;
            Btn_Cancel.Text = "閉じる";
            AcceptButton = Btn_Cancel;
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_cancellationTokenSource.Dispose();
            base.OnFormClosed(e);
        }
    }
}
