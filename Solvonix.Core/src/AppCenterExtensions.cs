/*
 * Turns a string dictionary into one App Center text attachment named log.txt, with one "key :
 * value" line per entry in the dictionary's enumeration order.
 */
using Microsoft.AppCenter.Crashes;
using System.Collections.Generic;
using System.Text;

namespace Solvonix.Core
{
    public static class AppCenterExtensions
    {
        public static ErrorAttachmentLog[] ToAppCenterAttachments(this Dictionary<string, string> extraInfo)
        {
            var builder = new StringBuilder();
            foreach (var key in extraInfo.Keys)
            {
                // An empty dictionary gives an attachment with empty text.
                builder.AppendLine(key + " : " + extraInfo[key]);
            }
            return new[] { ErrorAttachmentLog.AttachmentWithText(builder.ToString(), "log.txt") }; 

        }
    }
}
