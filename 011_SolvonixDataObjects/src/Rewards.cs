namespace Solvonix.DataObjects
{
    /// <summary>
    /// Common shape for a loyalty club's reward summary; setters are protected so only derived
    /// constructors fill it.
    /// </summary>
    public abstract class Rewards
    {
        // ReSharper restore UnusedAutoPropertyAccessor.Global
        public string Title { get; protected set; }
        // ReSharper disable UnusedAutoPropertyAccessor.Global

        public string PalsId { get; protected set; }
        // ReSharper restore UnusedAutoPropertyAccessor.Global
        public bool IsEnrolled { get; protected set; }
        // ReSharper disable once UnusedMember.Global
        public bool HasRewards { get; protected set; }
        // ReSharper disable once UnusedMember.Global
        public bool HasPunches { get; protected set; }
        // ReSharper disable once UnusedMember.Global
        public bool HasPrefix { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string PunchesEarnedValue { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string PunchesRemainingValue { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string PunchesRemainingText { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string ProgressBarImageUrl { get; protected set; }

        // ReSharper disable UnusedAutoPropertyAccessor.Global
        public string RewardsAvailableMessage { get; protected set; }

        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public string RewardsAvailableAmount { get; protected set; }
    }
}
