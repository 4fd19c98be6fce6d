/*
 * Runs each real dialog through ShowDialog with an operation written by the test, then checks the
 * DialogResult it closed with and the text left in its named controls. The operations resume on
 * the dialog's UI thread after their first await, so they can press the dialog's buttons mid-run;
 * a press that cancels must leave the dialog open until the operation returns. Write tests close
 * through CloseWhenFinished, because a finished write dialog stays open until a press. Results
 * builds the write result lists. Each test builds its own dialog and shares no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace IpAddressSettingTool
{
    /// <summary>
    /// Drives the real dialogs as a caller does: ShowDialog with an operation of the test's own. The
    /// operations run on the dialog's UI thread, so they can click its buttons and read its controls.
    /// </summary>
    public sealed class ProgressDialogTests
    {
        /// <summary>
        /// The labels keep the last report, so one report for .9 fixes their final text.
        /// </summary>
        [Fact]
        public void Search_FindsDevices_ClosesWithOKAndReturnsThem()
        {
            var found = new List<DetectedAdapterInfo> { new DetectedAdapterInfo { LastOctet = 5 }, new DetectedAdapterInfo { LastOctet = 9 } };

            using (var dialog = new SearchProgressDialog(async (progress, cancellationToken) =>
            {
                progress.Report(new AdapterScanProgress("10.0.0.9", 9, 254, 1));
                await Task.Delay(10);
                return found;
            }))
            {
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                // Same checks that the dialog hands back the very list the operation returned.
                Assert.Same(found, dialog.DetectedAdapters);
                Assert.Equal("10.0.0.9 を検索中", dialog.Controls["Lbl_Status"].Text);
                Assert.Equal("（9 / 254）", dialog.Controls["Lbl_Progress"].Text);
            }
        }
        /// <summary>
        /// The yield makes the throw happen once the dialog is showing. A non-cancel exception then
        /// ends the search with Abort.
        /// </summary>
        [Fact]
        public void Search_ScanThrows_ClosesWithAbort()
        {
            using (var dialog = new SearchProgressDialog(async (progress, cancellationToken) =>
            {
                await Task.Yield();
                throw new FileNotFoundException();
            }))
            {
                Assert.Equal(DialogResult.Abort, dialog.ShowDialog());
            }
        }
        /// <summary>
        /// A total of 0 would leave no valid bar range. The dialog clamps the bar to Maximum 1 and
        /// Value 1, while the label still shows the raw 3 / 0.
        /// </summary>
        [Fact]
        public void Progress_TotalZero_ClampsTheBar()
        {
            using (var dialog = new SearchProgressDialog(async (progress, cancellationToken) =>
            {
                progress.Report(new AdapterScanProgress("10.0.0.3", 3, 0, 0));
                await Task.Delay(10);
                return new List<DetectedAdapterInfo>();
            }))
            {
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                var progressBar = (ProgressBar)dialog.Controls["ProgressBar_Search"];
                Assert.Equal(1, progressBar.Maximum);
                Assert.Equal(1, progressBar.Value);
                Assert.Equal("（3 / 0）", dialog.Controls["Lbl_Progress"].Text);
            }
        }
        /// <summary>
        /// Covers all writes succeeding, some failing, and the write throwing. A partial failure
        /// still closes with OK. A throw closes with Abort and zero counts, because no results came
        /// back. In every case the button ends with its closing text.
        /// </summary>
        [Theory]
        [InlineData(new[] { true, true }, DialogResult.OK, "書き込み完了", "書き込み完了。成功した機器は再起動します。", "成功：2台　失敗：0台")]
        [InlineData(new[] { true, false }, DialogResult.OK, "書き込み完了", "書き込みが完了しました（一部失敗）。", "成功：1台　失敗：1台")]
        [InlineData(null, DialogResult.Abort, "書き込みエラー", "書き込み処理中に予期しないエラーが発生しました。", "成功：0台　失敗：0台")]
        public void Write_Finished_ShowsTheOutcomeAndClosesWithIt(bool[] successes, DialogResult expected, string title, string status, string counts)
        {
            // A null list stands for a write that throws.
            using (var dialog = new WriteProgressDialog(2, async (progress, cancellationToken) =>
            {
                await Task.Yield();
                // With a null list the throw comes after the yield, so the dialog sees a faulted
                // task rather than a result.
                return Results(successes ?? throw new IOException());
            }))
            {
                // Both the ShowDialog return value and OperationResult must report the same
                // outcome.
                Assert.Equal(expected, CloseWhenFinished(dialog));
                Assert.Equal(expected, dialog.OperationResult);
                Assert.Equal(title, dialog.Text);
                Assert.Equal(status, dialog.Controls["Lbl_Status"].Text);
                Assert.Equal(counts, dialog.Controls["Lbl_ResultCount"].Text);
                Assert.Equal("閉じる", dialog.Controls["Btn_Cancel"].Text);
            }
        }
        /// <summary>
        /// A cancel press only requests cancellation. The dialog waits for the operation and then
        /// closes with Cancel, keeping whatever list was returned.
        /// </summary>
        [Fact]
        public void Search_CancelledWithPartialList_ClosesWithCancelAndKeepsIt()
        {
            var found = new List<DetectedAdapterInfo> { new DetectedAdapterInfo(), new DetectedAdapterInfo(), new DetectedAdapterInfo() };
            // Checked 10 ms after the presses: true only if the token was cancelled and the dialog
            // was still showing.
            var stayedOpen = false;
            // Assigned before ShowDialog runs the operation, so the lambda sees the constructed
            // dialog.
            SearchProgressDialog dialog = null;

            using (dialog = new SearchProgressDialog(async (progress, cancellationToken) =>
            {
                await Task.Yield();
                // Esc goes through CancelButton, as a click on キャンセル does; the second click does
                // nothing.
                dialog.CancelButton.PerformClick();
                dialog.CancelButton.PerformClick();
                await Task.Delay(10);
                stayedOpen = dialog.Visible && cancellationToken.IsCancellationRequested;
                return found;
            }))
            {
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                Assert.True(stayedOpen);
                Assert.Same(found, dialog.DetectedAdapters);
                Assert.Equal("キャンセルしています...", dialog.Controls["Lbl_Status"].Text);
                Assert.False(dialog.Controls["Btn_Cancel"].Enabled);
            }
        }
        /// <summary>
        /// OperationCanceledException from the token counts as a cancel, not as the Abort that
        /// other exceptions give.
        /// </summary>
        [Fact]
        public void Search_CancelledByOperationCanceledException_ClosesWithCancel()
        {
            SearchProgressDialog dialog = null;

            using (dialog = new SearchProgressDialog(async (progress, cancellationToken) =>
            {
                await Task.Yield();
                dialog.CancelButton.PerformClick();
                await Task.Delay(10);
                cancellationToken.ThrowIfCancellationRequested();
                return new List<DetectedAdapterInfo>();
            }))
            {
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            }
        }
        /// <summary>
        /// Five targets with only two results: the dialog reports the stop as pending while the
        /// write runs, then shows the remaining 5 − 2 = 3 as unprocessed.
        /// </summary>
        [Fact]
        public void Write_CancelledPartWay_WaitsForCloseAndClosesWithCancel()
        {
            string statusWhileStopping = null;
            WriteProgressDialog dialog = null;

            using (dialog = new WriteProgressDialog(5, async (progress, cancellationToken) =>
            {
                await Task.Yield();
                dialog.CancelButton.PerformClick();
                await Task.Delay(10);
                // Read while the operation is still running after the press, to catch the interim
                // status.
                statusWhileStopping = dialog.Controls["Lbl_Status"].Text;
                return Results(true, false);
            }))
            {
                Assert.Equal(DialogResult.Cancel, CloseWhenFinished(dialog));
                Assert.Equal("現在の機器への書き込み完了後に停止します...", statusWhileStopping);
                Assert.Equal("書き込み中断", dialog.Text);
                Assert.Equal("書き込みを中断しました。", dialog.Controls["Lbl_Status"].Text);
                Assert.Equal("成功：1台　失敗：1台　未処理：3台", dialog.Controls["Lbl_ResultCount"].Text);
            }
        }
        /// <summary>
        /// A cancel pressed too late still ends with OK when the operation returned a result for
        /// every target.
        /// </summary>
        [Fact]
        public void Write_CancelledButFinished_ClosesWithOK()
        {
            WriteProgressDialog dialog = null;

            using (dialog = new WriteProgressDialog(2, async (progress, cancellationToken) =>
            {
                await Task.Yield();
                dialog.CancelButton.PerformClick();
                await Task.Delay(10);
                return Results(true, true);
            }))
            {
                Assert.Equal(DialogResult.OK, CloseWhenFinished(dialog));
                Assert.Equal("書き込み完了", dialog.Text);
            }
        }
        /// <summary>
        /// Shows the dialog and, once the write has finished, presses its AcceptButton as Enter does.
        /// The button's text changes once, to 閉じる, when the write finishes; the press is posted so
        /// that it comes after the rest of that step. A press that does nothing (no AcceptButton, or a
        /// disabled one) closes the dialog with Ignore, which no test expects, instead of leaving it
        /// open for good.
        /// </summary>
        private static DialogResult CloseWhenFinished(WriteProgressDialog dialog)
        {
            // The handler is attached before ShowDialog, so the one text change cannot come before
            // it.
            dialog.Controls["Btn_Cancel"].TextChanged += (sender, e) => dialog.BeginInvoke(new Action(() =>
            {
                dialog.AcceptButton?.PerformClick();

                if (dialog.DialogResult == DialogResult.None)
                {
                    dialog.DialogResult = DialogResult.Ignore;
                }
            }));
            return dialog.ShowDialog();
        }
        /// <summary>
        /// Makes one result per flag, in order, with an empty target: Results(true, false) gives
        /// one success and one failure.
        /// </summary>
        private static List<AdapterWriteResult> Results(params bool[] successes)
        {
            return successes.Select(success => new AdapterWriteResult { Target = new AdapterWriteTarget(), Success = success }).ToList();
        }
    }
}
