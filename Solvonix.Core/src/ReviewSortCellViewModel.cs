using System;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Top row of the reviews: the number of reviews and the sort choice, handed to the reviews
    /// screen which reloads them sorted.
    /// </summary>
    public class ReviewSortCellViewModel : BaseCellViewModel
    {
        public ReviewSortCellViewModel(Action<string> sortReviews, ReviewResponse response)
        {
            SortCommand = new MvxCommand<string>(sortReviews);
            TotalNumberOfReviews = response?.TotalNumberOfReviews ?? 0;
        }

        public IMvxCommand<string> SortCommand { get; }

        public int TotalNumberOfReviews { get; }
    }
}
