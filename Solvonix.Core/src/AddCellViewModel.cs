using System;

namespace Solvonix.Core
{
    /// <summary>
    /// List row that always asks to navigate to ViewModelDestination with ParameterValue when
    /// tapped.
    /// </summary>
    public class AddCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        string _title;

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// Fixed to true, so tapping this row always triggers navigation.
        /// </summary>
        public bool ShouldNavigate
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the cell view model destination.
        /// </summary>
        /// <value>The cell view model destination.</value>
        public Type ViewModelDestination { get; private set; }

        /// <summary>
        /// Gets the view model parameter value.
        /// </summary>
        /// <value>The view model parameter value.</value>
        public object ParameterValue { get; private set; }

        public AddCellViewModel(string title, Type destination, object parameter)
        {
            Title = title;
            ViewModelDestination = destination;
            ParameterValue = parameter;
        }
    }
}
