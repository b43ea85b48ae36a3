/*
 * An entry cell view model that also carries a ProductOption through IProductOption, tying an
 * input field to the product option it edits. Every constructor forwards its arguments to
 * EntryCellViewModel.
 */
using System;

using FluentValidation;

using MvvmCross.Commands;

using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ProductEntryCellViewModel : EntryCellViewModel, IProductOption
    {
        /// <summary>
        /// No constructor sets this; callers assign it after construction.
        /// </summary>
        public ProductOption ProductOption { get; set; }

        public ProductEntryCellViewModel(string title) : base(title)
        {

        }

        public ProductEntryCellViewModel(string title, string placeholder, string value) : base(title, placeholder, value)
        {
        }

        public ProductEntryCellViewModel(string title, string placeholder, string value, string regex) : base(title, placeholder, value, regex)
        {
        }

        public ProductEntryCellViewModel(string title, Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator) : base(title, validator)
        {
        }

        public ProductEntryCellViewModel(string title, string placeholder, Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator) : base(title, placeholder, validator)
        {
        }

        public ProductEntryCellViewModel(string title, string placeholder, string value, Func<IRuleBuilder<EntryCellViewModel, string>, IRuleBuilder<EntryCellViewModel, string>> validator) : base(title, placeholder, validator)
        {
            // The base overload used here takes no value, so Value is assigned after the base
            // constructor runs.
            Value = value;
        }
    }
}
