/*
 * Builds a contact row from one contact string and decides between email and phone by whether the
 * string contains "@". It picks the icon, title and accessibility title to match. The action
 * passed in runs when ContactCommand executes.
 */
using MvvmCross;
using System;
using System.Text.RegularExpressions;
using MvvmCross.Commands;
using Acr.UserDialogs;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
	public class ContactStoreCellViewModel : BaseCellViewModel
	{
		private string _contactMethod;
		private readonly Action _contactAction;
		private IMvxCommand _contact;
		private bool isEmail;
		private string _imagePath;
		private string _title;
		private string _titleAccessibilityText;

		public string ContactMethod
		{
			get
			{
				return _contactMethod;
			}
			set
			{
				SetProperty(ref _contactMethod, value);
			}
		}
		public IMvxCommand ContactCommand
		{
			get
			{
				return _contact
					?? (_contact = new MvxCommand(ContactStore));
			}
		}

		public string ImagePath
		{
			get
			{
				return _imagePath;
			}
			set
			{
				SetProperty(ref _imagePath, value);
			}
		}


		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				SetProperty(ref _title, value);
			}
		}
		public string TitleAccessibilityText
		{
			get
			{
				return _titleAccessibilityText;
			}
			set
			{
				SetProperty(ref _titleAccessibilityText, value);
			}
		}

		public ContactStoreCellViewModel(string contactString, Action contact)
		{
			// Each run of ten digits is reformatted, so "5551234567" becomes "(555) 123-4567".
			// Other text, such as an email address, passes through unchanged.
			ContactMethod = Regex.Replace(contactString, "(\\d{3})(\\d{3})(\\d{4})", "($1) $2-$3");
			_contactAction = contact;
			// contactString must not be null, since Regex.Replace needs an input string.
			isEmail = ContactMethod.IndexOf("@", StringComparison.CurrentCultureIgnoreCase) >= 0;
			ImagePath = isEmail ? ImageStrings.ic_email : ImageStrings.ic_phone;
			Title = isEmail ? strings.Email_Us : strings.Call_Us;
			TitleAccessibilityText = Title.ToLower();
		}

		private void ContactStore()
		{
			// The alert names the missing contact method, and the contact action still runs
			// afterwards.
			if (string.IsNullOrEmpty(ContactMethod))
			{
				UserDialogs.Instance.Alert(isEmail ? "Email is missing" : "Phone Number is missing");
			}
			_contactAction.Invoke();
		}
	}
}
