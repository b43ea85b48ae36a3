/*
 * Carries three values: a parent view model type, a URL and a title.
 */
using System;

namespace Solvonix.Core
{
	public class ModalWebViewParameter
	{
		public Type ParentViewModelType { get; set; }
		public string Url { get; set; }
		public string Title { get; set; }
	}
}
