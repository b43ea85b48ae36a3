using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class AccountRulesTests
    {
        [Fact]
        public void TogglingAPreferenceSendsItOnceWithItsNewState()
        {
            CoreTestHost.EnsureMessenger();
            var setting = new UserNotificationSetting { SubscriptionType = "SMS_ORDER_UPDATES", SubscriptionNameText = "Texts", IsEnabled = false };
            var sent = new List<bool>();
            var cell = new ToggleCellViewModel(setting, s => { sent.Add(s.IsEnabled); return Task.CompletedTask; });

            // Setting On to the value it already has must not send again, so three sets produce
            // two sends.
            cell.On = true;
            cell.On = true;
            cell.On = false;

            Assert.Equal(new[] { true, false }, sent);
            Assert.False(setting.IsEnabled);
        }
    }
}
