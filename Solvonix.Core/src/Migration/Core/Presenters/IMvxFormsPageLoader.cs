/*
 * Turns an MvvmCross view-model request into a Xamarin.Forms Page.
 */
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace Migration.Core.Presenters
{
    public interface IMvxFormsPageLoader
    {
        Page LoadPage(MvxViewModelRequest request);
    }
}
