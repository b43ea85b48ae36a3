/*
 * Platform logger contract grouped into sessions, console output, exceptions and debug events.
 * Exceptions can carry a method name, an ExceptionTag, extra string parameters or App Center
 * attachments.
 */
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;

namespace Solvonix.Core
{
    /// <summary>
    /// Interface for the logger that is to be implemented in each platform.
    /// </summary>
    public interface ILogger
    {
        #region Sessions

        void SetDeviceSessionInfo(string email = null);
        #endregion

        #region Console

        void Debug(string tag, string message);
        void Warn(string tag, string message);

        #endregion

        #region Exceptions

        /// <summary>
        /// The six Error overloads differ only in what context accompanies the exception;
        /// tag-taking ones use ExceptionTag.
        /// </summary>
        void Error(Exception e);
        void Error(Exception e, Dictionary<string, string> additionalParams);
        void Error(Exception e, string methodName);
        void Error(ExceptionTag tag, Exception e);
        void Error(ExceptionTag tag, Exception e, string methodName);
        /// <summary>
        /// ErrorAttachmentLog is App Center Crashes' attachment type, sent alongside the exception.
        /// </summary>
        void Error(Exception e, ErrorAttachmentLog[] attachments);

        #endregion

        #region Debug Events

        /// <summary>
        /// Elapsed time is a long paired with a string tag.
        /// </summary>
        void LogTimingEvent(string tag, long elapsedTime);
        void LogDebugEvent(string tag, string messsage);
        void LogDebugEvent(string tag, Dictionary<string, string> additionalParams);

        #endregion
    }
}
