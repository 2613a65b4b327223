/*
 * Holds two static cancellation sources shared process-wide. The main one starts null: NewToken
 * replaces it, CancelToken signals it and IsCancelled polls it. The wait source is signalled and
 * swapped for a fresh one in a single call.
 */
using System.Threading;

namespace Intelligent_standby_list_cleaner_ISLC
{
    internal class Tools
    {
        private static CancellationTokenSource _cancellationTokenSource;
        private static CancellationTokenSource _cancellationTokenSourceWait = new CancellationTokenSource();

        public static void CancelToken()
        {
            _cancellationTokenSource?.Cancel();
        }

        public static void NewToken()
        {
            // The old source is disposed, so its cancelled state does not carry over.
            _cancellationTokenSource?.Dispose();
            _cancellationTokenSource = new CancellationTokenSource();
        }

        public static void CancelTokenWait()
        {
            _cancellationTokenSourceWait.Cancel();
            _cancellationTokenSourceWait.Dispose();
            _cancellationTokenSourceWait = new CancellationTokenSource();
        }

        public static bool IsCancelled()
        {
            // Throws if NewToken has never been called, because the field starts null.
            return _cancellationTokenSource.IsCancellationRequested;
        }
    }
}
