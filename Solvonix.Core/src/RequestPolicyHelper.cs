/*
 * Builds a Polly async retry policy that retries network, not-found, server and request-timeout
 * exceptions, waiting exponentially longer before each attempt and writing a trace line each time
 * it retries.
 */
using System;
using Polly.Retry;
using Solvonix.SAL;
using Polly;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RequestPolicyHelper
    {
        /// <summary>
        /// Only these four exception types trigger a retry; once the retries run out, the last
        /// handled exception reaches the caller.
        /// </summary>
        public static AsyncRetryPolicy Retry(int retries = 3) => Policy.Handle<NetworkException>()
                                                                    .Or<NotFoundException>()
                                                                    .Or<ServerException>()
                                                                    .Or<RequestTimeoutException>()
                                                                    .WaitAndRetryAsync(retries, ExpDelay, (e, t) => TraceRetries());

        private static void TraceRetries()
        {
            MvxLoggerWrapper.Trace(DateTime.Now.ToString() + " RetryPolicy attempting to execute network request again");
        }

        /// <summary>
        /// The wait doubles with each attempt: retry 1 waits 2 s, retry 2 waits 4 s and retry 3
        /// waits 8 s, so the default three retries add up to 14 s of waiting.
        /// </summary>
        private static TimeSpan ExpDelay(int retry)
        {
            return TimeSpan.FromSeconds(Math.Pow(2, retry));
        }
    }
}
