using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class OrderDetailSubLineItemViewModel : BaseCellViewModel
    {
        private string _description;
        public string Description
        {
            get => _description;
            set => this.SetProperty(ref _description, value);
        }

        private decimal _amount;
        public decimal Amount
        {
            get => _amount;
            set => this.SetProperty(ref _amount, value);
        }

        //you have to have this computed property. when we load up cells we are using a base class
        //and we cannot rely on things like Apped or AddRange to append multiple uniquely typed cells and
        //have Amount.AsUSDollars appear correctly in the xml
        public string AmountText => Amount.AsUSDollars();

        private bool _isEmployeeDiscount;
        public bool IsEmployeeDiscount
        {
            get => _isEmployeeDiscount;
            set => this.SetProperty(ref _isEmployeeDiscount, value);
        }

        public OrderDetailSubLineItemViewModel(string description, decimal amount, bool isEmployeeDiscount = false)
        {
            Description = description;
            Amount = amount;
            IsEmployeeDiscount = isEmployeeDiscount;
        }
    }
}
