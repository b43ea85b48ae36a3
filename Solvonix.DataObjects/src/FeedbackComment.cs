/*
 * Carries feedback on a feature: feature name, device, a nullable positive flag and free text.
 */
namespace Solvonix.DataObjects
{
    public class FeedbackComment
    {
        public string FeatureName { get; set; }
        public string Device { get; set; }
        public bool? Positive { get; set; }
        public string Comment { get; set; }

        public FeedbackComment()
        {
        }

        /// <summary>
        /// feedbackValue is stored in Positive, and null leaves it unset.
        /// </summary>
        public FeedbackComment(string featureName, string device, bool? feedbackValue, string comment)
        {
            FeatureName = featureName;
            Device = device;
            Positive = feedbackValue;
            Comment = comment;
        }
    }
}
