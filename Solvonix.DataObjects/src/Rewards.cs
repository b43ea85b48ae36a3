using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    /// <summary>
    /// Common shape for a loyalty club's reward summary; setters are protected so only derived
    /// constructors and deserialization fill it.
    /// </summary>
    public abstract class Rewards
    {
        // ReSharper restore UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public string Title { get; protected set; }
        // ReSharper disable UnusedAutoPropertyAccessor.Global

        [JsonProperty]
        public string PalsId { get; protected set; }
        // ReSharper restore UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public bool IsEnrolled { get; protected set; }
        // ReSharper disable once UnusedMember.Global
        [JsonProperty]
        public bool HasRewards { get; protected set; }
        // ReSharper disable once UnusedMember.Global
        [JsonProperty]
        public bool HasPunches { get; protected set; }
        // ReSharper disable once UnusedMember.Global
        [JsonProperty]
        public bool HasPrefix { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public string PunchesEarnedValue { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public string PunchesRemainingValue { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public string PunchesRemainingText { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public string ProgressBarImageUrl { get; protected set; }

        // ReSharper disable UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public string RewardsAvailableMessage { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        [JsonProperty]
        public string RewardsAvailableAmount { get; protected set; }
    }
}
