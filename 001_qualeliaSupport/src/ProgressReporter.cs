/*
 * Maps per-part percentages onto the caller's progress range and pairs each update with the latest
 * status text before forwarding both to one optional callback. Progress starts at the offset and
 * grows with each Report(int), and ReportFinished moves it to the end of the range.
 */
using System;

namespace qualelia.Support
{
    internal class ProgressReporter : IProgress<int>, IReporter
    {
        private readonly Action<int, string> actReportProgress;
        private int progress;
        private readonly int progressOffset;
        private readonly int progressPartition;
        private string status;

        internal ProgressReporter(Action<int, string> actReportProgress, int progressOffset, int progressPartition)
        {
            this.actReportProgress = actReportProgress;
            this.progress = this.progressOffset = progressOffset;
            this.progressPartition = progressPartition;
            this.status = string.Empty;
        }

        public void Report(int value)
        {
            // Scales a 0-100 share to the partition and truncates: with partition 50, Report(33)
            // adds 16, so the sum of the steps can fall short of the range end.
            progress += (int)(value / 100.0 * progressPartition);
            ReportProgress();
        }
        public void Report(ReportLevel _, string message)
        {
            status = message;
            ReportProgress();
        }
        internal void ReportFinished()
        {
            // Sets the exact end value, which covers any shortfall left by truncation.
            progress = progressOffset + progressPartition;
            status = Properties.Resources.Status_Finished;
            ReportProgress();
        }

        private void ReportProgress()
        {
            actReportProgress?.Invoke(progress, status);
        }
    }
}
