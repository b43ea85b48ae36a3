/*
 * Markup extension that loads an embedded image from this assembly, using Source unchanged as the
 * full manifest resource name.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[ContentProperty("Source")]
	public class ImageResourceExtension : IMarkupExtension
	{
		public string Source { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			// Only null returns early; an empty string is still passed to FromResource.
			if (Source == null)
			{
				return null;
			}

			string localizedText = $"{Source}";

			return ImageSource.FromResource(localizedText, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
		}
	}
}
