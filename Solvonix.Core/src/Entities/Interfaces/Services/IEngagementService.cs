/*
 * Declares reading and updating notification settings, push token registration, feedback
 * submission and a zip code check. The aliases pin FeedbackComment and UserNotificationSetting to
 * the DataObjects types.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Engagement;
using System.Collections.Generic;
using FeedbackComment = Solvonix.DataObjects.FeedbackComment;
using UserNotificationSetting = Solvonix.DataObjects.UserNotificationSetting;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IEngagementService
    {
        Task<List<UserNotificationSetting>> GetUserNotificationSettingsAsync();
        /// <summary>
        /// params lets callers pass one setting, several or an array; with no arguments the method
        /// receives an empty array.
        /// </summary>
        Task UpdateUserNotificationSettingsAsync(params UserNotificationSetting[] userNotificationSettings);
        /// <summary>
        /// options defaults to null, so a token can be registered with just the token and platform
        /// strings.
        /// </summary>
        Task<bool> RegisterNotificationToken(string token, string devicePlatform, List<string> options = null);
        Task<bool> SubmitFeedbackComment(FeedbackComment feedback);
        Task<CheckZipCodeResponse> CheckZipcodeAsync(string zipcode);
    }
}
