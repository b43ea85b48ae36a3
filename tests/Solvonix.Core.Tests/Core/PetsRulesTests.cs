using System;
using FluentValidation;
using Solvonix.DataObjects;
using Xunit;

namespace Solvonix.Core.Tests.Core
{
    public class PetsRulesTests
    {
        /// <summary>
        /// A lone string property, so the weight rule can be tried without a real form.
        /// </summary>
        class Field
        {
            public string Value { get; set; }
        }

        [Fact]
        public void AnExactWeightIsAWholeNumberOfPoundsAboveZero()
        {
            var validator = new InlineValidator<Field>();
            validator.RuleFor(f => f.Value).IsNonNegativeNonZeroInteger();
            bool Passes(string value) => validator.Validate(new Field { Value = value }).IsValid;

            Assert.True(Passes("12"));
            // Zero, negative and fractional values all fail; only a positive whole number passes.
            Assert.False(Passes("0"));
            Assert.False(Passes("-3"));
            Assert.False(Passes("12.5"));
        }

        [Fact]
        public void APrescriptionPetNeedsNameBirthdayGenderBreedAndWeight()
        {
            Pet Complete() => new Pet { Name = "Rex", Birthday = new DateTime(2019, 5, 1), Gender = Gender.Male, BreedId = "101", WeightInLbs = 65 };

            Assert.True(Complete().IsValidRx());
            var noBreed = Complete();
            // A breed id of "-1" counts as no breed, the same as an unknown gender or a null
            // weight.
            noBreed.BreedId = "-1";
            Assert.False(noBreed.IsValidRx());
            var noGender = Complete();
            noGender.Gender = Gender.Unknown;
            Assert.False(noGender.IsValidRx());
            var noWeight = Complete();
            noWeight.WeightInLbs = null;
            Assert.False(noWeight.IsValidRx());
        }
    }
}
