/*
 * Writes log calls to the MvvmCross logger and, when remote tracking is enabled in AppConfig,
 * reports exceptions to App Center Crashes with an exception tag and optional extra properties.
 * Each Error overload logs locally first, then asks ShouldSendError whether the exception type may
 * be reported. Other methods send analytics events, including timings grouped into fixed
 * millisecond ranges, and set the App Center user id.
 */
using System;
using System.Collections.Generic;
using Humanizer;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MvvmCross.Logging;

namespace Solvonix.Core
{
    public class LoggerService : ILogger
    {
        /// <summary>
        /// Exception types that are logged locally but not reported. Contains compares exact types,
        /// so a subclass of a listed type is still reported.
        /// </summary>
        private List<Type> _ignoredExceptions = new List<Type>
        {
            typeof(Solvonix.SAL.UnauthorizedException),
            typeof(Solvonix.SAL.NetworkException),
            typeof(System.Threading.Tasks.TaskCanceledException),
            typeof(OperationCanceledException),
            typeof(TimeoutException),
            typeof(Solvonix.Core.IgnoreException),
            typeof(Solvonix.SAL.SALException),
            typeof(Solvonix.SAL.ServerException),
            typeof(Solvonix.SAL.RequestTimeoutException),
            typeof(Solvonix.SAL.NotFoundException),
            typeof(Solvonix.SAL.MaintenanceException)
        };

        /// <summary>
        /// Maps an exception's exact runtime type to a tag. A derived type that is not listed gets
        /// Unknown, not the App entry for Exception, which only matches a plain Exception.
        /// </summary>
        private Dictionary<Type, ExceptionTag> ExceptionTagMap = new Dictionary<Type, ExceptionTag>
        {
            { typeof(Solvonix.SAL.SALException),           ExceptionTag.Server },
            { typeof(Solvonix.SAL.ServerException),        ExceptionTag.Server },
            { typeof(Solvonix.SAL.UnauthorizedException),  ExceptionTag.Server },
            { typeof(Solvonix.SAL.NetworkException),       ExceptionTag.Server },
            { typeof(Solvonix.SAL.RequestTimeoutException),ExceptionTag.Server },
            { typeof(Solvonix.SAL.DataContractException),  ExceptionTag.Server },
            { typeof(System.NullReferenceException),    ExceptionTag.App },
            { typeof(System.Collections.Generic.KeyNotFoundException), ExceptionTag.App },
            { typeof(System.ArgumentException),         ExceptionTag.App },
            { typeof(Solvonix.SAL.WebEpsException),        ExceptionTag.WebEps },
            { typeof(Exception),                        ExceptionTag.App}
        };

        public void Debug(string tag, string message)
        {
            MvxLoggerWrapper.TaggedTrace(tag, message);
        }

        public void Warn(string tag, string message)
        {
            MvxLoggerWrapper.TaggedWarning(tag, message);
        }

        public void Error(Exception e)
        {
            // The full ToString, with the stack trace, goes to the local log.
            MvxLoggerWrapper.Error(e?.ToString());

            if (ShouldSendError(e))
            {
                var properties = new Dictionary<string, string>
                {
                    { "Excpetion Tag", GetExceptionTag(e) }
                };

                Crashes.TrackError(e, properties);
            }
        }

        public void Error(Exception e, Dictionary<string, string> additionalParams)
        {
            MvxLoggerWrapper.Error(e?.ToString());

            if (ShouldSendError(e))
            {
                // A null dictionary is replaced with a new one. A dictionary passed by the caller
                // is changed in place, and Add throws ArgumentException if it already holds the
                // tag key.
                if (additionalParams == null)
                {
                    additionalParams = new Dictionary<string, string>();
                }

                additionalParams.Add("Excpetion Tag", GetExceptionTag(e));
                Crashes.TrackError(e, additionalParams);
            }
        }

        public void Error(ExceptionTag tag, Exception e)
        {
            // The tag comes from the caller, not from ExceptionTagMap, and only the message is
            // logged locally.
            MvxLoggerWrapper.TaggedError(tag.Humanize(), e?.Message);

            if (ShouldSendError(e))
            {
                var properties = new Dictionary<string, string>();
                properties.Add("Excpetion Tag", tag.Humanize());
                Crashes.TrackError(e, properties);
            }
        }

        public void Error(ExceptionTag tag, Exception e, string methodName)
        {
            // e must not be null, because its Data is written before any null check. The method
            // name is stored on the exception and also sent as a separate property.
            e.Data["Method"] = methodName;
            MvxLoggerWrapper.TaggedError(tag.Humanize(), "Method: " + methodName + ", Error: " + e?.Message);

            if (ShouldSendError(e))
            {
                var properties = new Dictionary<string, string>
                {
                    { "Excpetion Tag", tag.Humanize() },
                    { "Method", methodName }
                };
                Crashes.TrackError(e, properties);
            }
        }

        public void Error(Exception e, string methodName)
        {
            MvxLoggerWrapper.Error(e?.Message);

            if (ShouldSendError(e))
            {
                var properties = new Dictionary<string, string>
                {
                    {"Excpetion Tag", GetExceptionTag(e)},
                    {"Method", methodName}
                };

                Crashes.TrackError(e, properties);
            }
        }

        public void Error(Exception e, ErrorAttachmentLog[] attachments)
        {
            MvxLoggerWrapper.Error(e?.Message);

            if (ShouldSendError(e))
            {
                // Only the attachments are sent; no tag property is added.
                Crashes.TrackError(e, null, attachments);
            }
        }

        private bool ShouldSendError(Exception e)
        {
            // With remote tracking off, nothing is reported, whatever the type.
            if (!AppConfig.ShouldTrackRemoteException)
            {
                return false;
            }

            //only ship common exceptions, leave out exceptions that can't be resolved by the app team ie: network connection
            return !_ignoredExceptions.Contains(e?.GetType());
        }

        private string GetExceptionTag(Exception e)
        {
            var exceptionTag = ExceptionTag.Unknown;
            // Lookup uses the exact runtime type: an ArgumentNullException is not in the map and
            // yields Unknown, even though ArgumentException maps to App. Humanize turns the enum
            // name into readable text.
            if (ExceptionTagMap.ContainsKey(e.GetType()))
            {
                exceptionTag = ExceptionTagMap[e.GetType()];
            }

            return exceptionTag.Humanize();
        }

        public void SetDeviceSessionInfo(string email = null)
        {
            // The "D" format gives the identifier as 32 hex digits in hyphen-separated groups.
            var uniqueDeviceId = Settings.UniqueAnalyticsIdentifier.ToString("D");
            // A non-empty email becomes the App Center user id; otherwise the device identifier is
            // used, so events without an email still share one id per device.
            if (!string.IsNullOrEmpty(email))
            {
                Microsoft.AppCenter.AppCenter.SetUserId(email);
            }
            else
            {
                Microsoft.AppCenter.AppCenter.SetUserId(uniqueDeviceId);
            }
        }

        public void LogTimingEvent(string tag, long elapsedTime)
        {
            // Analytics failures are swallowed, so logging never throws into the caller.
            try
            {
                // Only the range label from GetLogLabel is sent, not the raw elapsed time.
                var properties = new Dictionary<string, string>
                {
                    { "Elapsed Time (ms)", GetLogLabel(elapsedTime) },
                };

                Analytics.TrackEvent(tag, properties);
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }
        }

        public void LogDebugEvent(string tag, string messsage)
        {
            try
            {
                var properties = new Dictionary<string, string>
                {
                    { "EventInfo", messsage },
                };

                Analytics.TrackEvent(tag, properties);
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }
        }

        /// <summary>
        /// Each range includes its lower bound and excludes its upper bound. For example, 1250
        /// fails the first three tests and lands in "1,000-1,499", while exactly 1500 goes to
        /// "1,500-1,999". Negative values fall into the first range, and the last branch takes
        /// everything from 15000 up, so the result is never empty.
        /// </summary>
        private string GetLogLabel(long mSec)
        {
            var result = string.Empty;
            if (mSec < 300)
            {
                result = "000 - 299";
            }
            else if (mSec >= 300 && mSec < 700)
            {
                result = "300 - 699";
            }
            else if (mSec >= 700 && mSec < 1000)
            {
                result = "700 - 999";
            }
            else if (mSec >= 1000 && mSec < 1500)
            {
                result = "1,000-1,499";
            }
            else if (mSec >= 1500 && mSec < 2000)
            {
                result = "1,500-1,999";
            }
            else if (mSec >= 2000 && mSec < 3000)
            {
                result = "2,000-2,999";
            }
            else if (mSec >= 3000 && mSec < 5000)
            {
                result = "3,000-4,999";
            }
            else if (mSec >= 5000 && mSec < 7000)
            {
                result = "5,000-6,999";
            }
            else if (mSec >= 7000 && mSec < 10000)
            {
                result = "7,000-9,999";
            }
            else if (mSec >= 10000 && mSec < 12000)
            {
                result = "10,000-11,999";
            }
            else if (mSec >= 12000 && mSec < 15000)
            {
                result = "12,000-14,999";
            }
            else if (mSec >= 15000)
            {
                result = "15,000+";
            }

            return result;
        }

        public void LogDebugEvent(string tag, Dictionary<string, string> additionalParams)
        {
            try
            {
                // The caller's dictionary is passed through unchanged, and failures are swallowed
                // as in the other analytics methods.
                Analytics.TrackEvent(tag, additionalParams);
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
            }
        }
    }
}
