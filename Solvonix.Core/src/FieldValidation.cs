/*
 * Each helper takes a FluentValidation rule builder for an EntryCellViewModel string, chains
 * NotNull and NotEmpty ahead of one field-specific check, and returns the builder so a caller can
 * pass the helper itself as an entry's validator.
 */
using FluentValidation;

namespace Solvonix.Core
{
	public static class FieldValidation
	{
		public static IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty().IsEmail<EntryCellViewModel>();
		}
		public static IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			// Besides rejecting null and "", this also rejects whitespace-only input such as "
			// ".
			return arg.NotNull().NotEmpty().Must(s => !string.IsNullOrWhiteSpace(s));
		}
		public static IRuleBuilder<EntryCellViewModel, string> ValidZipRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty().IsValidUsOrCaZipCode<EntryCellViewModel>();
		}
		public static IRuleBuilder<EntryCellViewModel, string> ValidPhoneRule(IRuleBuilder<EntryCellViewModel, string> arg)
		{
			return arg.NotNull().NotEmpty().IsPhoneNumber<EntryCellViewModel>();
		}
	}
}
