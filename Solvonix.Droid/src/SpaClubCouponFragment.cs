/*
 * Shows a spa club coupon as a CODE_128 barcode on a modal screen. OnCreateView finds the image
 * view, then binds CouponCode to the view model's Barcode. Each non-empty value sets redraws the
 * bitmap, and a back press runs the view model's CancelCommand.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Solvonix.Core;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class SpaClubCouponFragment : BaseFragment<SpaClubCouponViewModel>
    {
        private string _couponCode;
        private ImageView _barcodeImage;

        /// <summary>
        /// A null or empty code leaves the previous image in place. SetBarcode needs _barcodeImage,
        /// which is set before the binding is applied.
        /// </summary>
        public string CouponCode
        {
            get { return _couponCode; }
            set
            {
                _couponCode = value;
                if (!string.IsNullOrEmpty(value))
                {
                    SetBarcode();
                }
            }
        }
        protected override int FragmentId => Resource.Layout.fragment_spa_club_coupon;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            _barcodeImage = view.FindViewById<ImageView>(Resource.Id.BarcodeImage);

            var set = this.CreateBindingSet<SpaClubCouponFragment, SpaClubCouponViewModel>();
            set.Bind(this).For(p => p.CouponCode).To(vm => vm.Barcode);
            set.Apply();

            return view;
        }

        private void SetBarcode()
        {
            // Renders a 300 by 55 pixel CODE_128 bitmap with no quiet-zone margin.
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions()
                {
                    Width = 300,
                    Height = 55,
                    Margin = 0
                }
            };

            Bitmap bitmap = writer.Write(CouponCode);
            _barcodeImage.SetImageBitmap(bitmap);
        }

        public override bool OnBackPressed()
        {
            // Returning true keeps the back press from also popping the screen by default.
            ViewModel.CancelCommand.Execute();
            return true;
        }
    }
}
