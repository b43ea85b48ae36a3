/*
 * Section header cell with an optional right-hand button. The constructor turns the button on only
 * when a function is supplied, and the command runs that function. Text and colour are stored only
 * when given, so empty text or a default Color leaves those properties at their defaults. The
 * search screen uses it for plain headers and for its Recent header with a Clear button.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace Solvonix.Core
{
    public class SearchSuggestionHeaderCellViewModel : SectionHeaderCellViewModel
    {
        private readonly Func<Task> _rightButtonFunction;
        private IMvxCommand _rightButtonCommand;
        public IMvxCommand RightButtonCommand => _rightButtonCommand ??
                                                 (_rightButtonCommand = new MvxAsyncCommand(ClearSearchHistory));


        /// <summary>
        /// Returns the supplied function's task, so the async command awaits the whole clearing
        /// work.
        /// </summary>
        private Task ClearSearchHistory()
        {
            return _rightButtonFunction.Invoke();
		}

	    private bool _rightButtonVisible;
        public bool RightButtonVisible
		{
			get { return _rightButtonVisible; }
			set { SetProperty(ref _rightButtonVisible, value); }
		}

		private string _rightButtonText;
        public string RightButtonText
		{
			get { return _rightButtonText; }
			set { SetProperty(ref _rightButtonText, value); }
		}

		private Color _rightButtonTextColor;
        public Color RightButtonTextColor
		{
			get { return _rightButtonTextColor; }
			set { SetProperty(ref _rightButtonTextColor, value); }
		}

		public SearchSuggestionHeaderCellViewModel(string title, Func<Task> rightButtonFunction = null, 
		                                           string rightButtonText = null, Color rightButtonTextColor = default(Color)) : base(title)
		{
			if (rightButtonFunction != null)
			{
				_rightButtonFunction = rightButtonFunction;
				RightButtonVisible = true;
			}

			if (!string.IsNullOrEmpty(rightButtonText))
			{
				RightButtonText = rightButtonText;
			}

			if (rightButtonTextColor != default(Color))
			{
				RightButtonTextColor = rightButtonTextColor;
			}
		}
	}
}
