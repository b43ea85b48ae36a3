/*
 * Passes the title, placeholder, validator function and valid-entry command straight to
 * EntryCellViewModel and adds nothing else. The validator has the same shape as the
 * FieldValidation helpers.
 */
using System;
using FluentValidation;
using MvvmCross.Commands;
using Xamarin.Forms;

namespace Solvonix.Core
{
	public class PaddedEntryCellViewModel : EntryCellViewModel
	{
        public PaddedEntryCellViewModel(string title, string placeholder,
                                        Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator,
                                        IMvxCommand entryValidCommand)
            : base(title, placeholder, validator, entryValidCommand)
        {}

	}
}
