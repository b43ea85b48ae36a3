/*
 * A spacer cell with a settable height and background colour; CellHeight raises change
 * notification through SetProperty.
 */
using System.Drawing;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace Solvonix.Core
{
	public class VerticalSpaceCellViewModel : BaseCellViewModel
	{
		private float _cellHeight;

		public float CellHeight
		{
			get => _cellHeight;
			set => SetProperty(ref _cellHeight, value);
		}

		public VerticalSpaceCellViewModel(float height, Color bgColor)
		{
			CellHeight = height;
			BackgroundColor = bgColor;
		}
	}
}
