/*
 * Adds an awaitable wait for a process to exit, which completes on the Exited event or is
 * cancelled by a token.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace qualelia.Support.Utilities
{
    static class ProcessExtensions
    {
        /// <summary>
        /// Proposal for .NET 5 (https://github.com/dotnet/runtime/issues/29232)
        /// Based on: https://stackoverflow.com/q/470256
        /// </summary>
        internal static Task WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            if (process.HasExited)
            {
                return Task.CompletedTask;
            }

            var tcs = new TaskCompletionSource<object?>();

            process.EnableRaisingEvents = true;
            // The handler is attached before the second HasExited check, so an exit between the
            // first check and the subscription is not missed.
            process.Exited += (_, _) => tcs.TrySetResult(null);
            // Comparing with default skips registration for CancellationToken.None.
            if (cancellationToken != default)
            {
                cancellationToken.Register(() => tcs.TrySetCanceled());
            }

            return process.HasExited ? Task.CompletedTask : tcs.Task;
        }
    }
}
