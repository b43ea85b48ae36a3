using Solvonix.Core.UI.Entities.Implementations.Validation;
using Xunit;

namespace Solvonix.Core.Tests.CoreOther
{
    public class ValidationTests
    {
        [Fact]
        public void A_pet_weight_must_be_a_positive_whole_number()
        {
            // The rules RxInfoMainPageViewModel gives its weight entry.
            var weight = new ValidatableObject<string>("Weight", "") { Validations = { new NotBlankRule(), new PositiveIntegerRule() } };

            // Blank, zero, negative and fractional values each fail.
            foreach (var bad in new[] { " ", "0", "-3", "12.5" })
            {
                weight.Value = bad;
                // Passing the value as the message shows which input failed.
                Assert.False(weight.Validate(), bad);
                Assert.False(weight.IsValid);
            }

            weight.Value = "12";
            Assert.True(weight.Validate());
            Assert.True(weight.IsValid);
            // Errors left by the earlier failures are cleared once validation passes.
            Assert.Empty(weight.Errors);
        }

        [Fact]
        public void The_confirmation_must_repeat_the_new_password_and_failures_keep_their_messages()
        {
            // The rules ChangePasswordPageViewModel gives its two password entries.
            var password = new ValidatableObject<string>() { Validations = { new PasswordRule { ValidationMessage = "weak" } } };
            var confirm = new ValidatableObject<string>() { Validations = { new ConfirmPasswordRule(password) { ValidationMessage = "differs" } } };

            password.Value = "short1";
            confirm.Value = "short1";
            Assert.False(password.Validate());
            // The failure keeps the rule's ValidationMessage as its error.
            Assert.Equal(new[] { "weak" }, password.Errors);

            password.Value = "longenough1";
            Assert.True(password.Validate());
            // The confirmation is checked against the password's current value. Changing the
            // password makes the old confirmation differ.
            Assert.False(confirm.Validate());
            Assert.Equal(new[] { "differs" }, confirm.Errors);

            confirm.Value = "longenough1";
            Assert.True(confirm.Validate());
        }
    }
}
