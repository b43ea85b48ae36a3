using FluentValidation;
using Solvonix.Core;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class FieldRulesTests
    {
        class Field
        {
            public string Value { get; set; }
        }

        /// <summary>
        /// Builds a validator holding just the given rule and checks one value against it.
        /// </summary>
        static bool Passes(System.Action<InlineValidator<Field>> rule, string value)
        {
            var validator = new InlineValidator<Field>();
            rule(validator);
            return validator.Validate(new Field { Value = value }).IsValid;
        }

        [Fact]
        public void EmailAndPhoneRulesCheckTheFormatAndLeaveEmptyToNotEmpty()
        {
            System.Action<InlineValidator<Field>> email = v => v.RuleFor(f => f.Value).IsEmail();
            System.Action<InlineValidator<Field>> phone = v => v.RuleFor(f => f.Value).IsPhoneNumber();

            Assert.True(Passes(email, "pet.owner@shop.example"));
            Assert.False(Passes(email, "pet.owner@shop"));
            // An empty email passes; rejecting empty values is left to a separate not-empty rule.
            Assert.True(Passes(email, ""));
            // A phone number needs ten digits; punctuation around them is allowed, but letters are
            // not.
            Assert.True(Passes(phone, "(555) 123-4567"));
            Assert.False(Passes(phone, "555-1234"));
            Assert.False(Passes(phone, "555-123-456x"));
        }

        [Fact]
        public void ZipRuleTakesUsAndCanadianPostalCodes()
        {
            System.Action<InlineValidator<Field>> zip = v => v.RuleFor(f => f.Value).IsValidUsOrCaZipCode();

            Assert.True(Passes(zip, "90210"));
            Assert.True(Passes(zip, "90210-1234"));
            // Canadian codes pass with the space; without it, or when too short, they fail.
            Assert.True(Passes(zip, "K1A 0B1"));
            Assert.False(Passes(zip, "9021"));
            Assert.False(Passes(zip, "K1A0B"));
        }

        [Fact]
        public void AccountRulesCheckPasswordPalsNumberAndPhoneBesidePals()
        {
            System.Action<InlineValidator<Field>> password = v => v.RuleFor(f => f.Value).IsValidPassword();
            System.Action<InlineValidator<Field>> pals = v => v.RuleFor(f => f.Value).IsPalsNumber();

            Assert.True(Passes(password, "kibble2024"));
            // A password needs a digit, and "kib2" fails despite having one.
            Assert.False(Passes(password, "kibblekibble"));
            Assert.False(Passes(password, "kib2"));
            // Nine digits pass; eight do not.
            Assert.True(Passes(pals, "123456789"));
            Assert.False(Passes(pals, "12345678"));

            // An empty phone is enough only while the Pals number is filled in.
            CoreTestHost.EnsureMessenger();
            var palsEntry = new EntryCellViewModel("PALS", null, 0, 9, null);
            var phoneRule = new InlineValidator<EntryCellViewModel>();
            phoneRule.RuleFor(e => e.Value).SetValidator(new FluentValidationRules.PalsPhoneNumberValidator(palsEntry));
            var phoneEntry = new EntryCellViewModel("PHONE", null, 0, 10, null);

            // With both fields empty, the phone rule fails.
            Assert.False(phoneRule.Validate(phoneEntry).IsValid);
            palsEntry.Value = "123456789";
            Assert.True(phoneRule.Validate(phoneEntry).IsValid);
            // A phone that is filled in must still be valid even while the Pals number is present.
            phoneEntry.Value = "555";
            Assert.False(phoneRule.Validate(phoneEntry).IsValid);
        }
    }
}
