/*
 * Shows a coupon as a modal screen and draws its number as a CODE_128 barcode into an image view.
 * The barcode is drawn from a global-layout listener rather than at view creation, because the
 * encoder sizes the bitmap from the view's width and height, which are only known after layout.
 * Back presses run the view model's close command.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using Solvonix.Core;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;

namespace Solvonix.Droid
{
    [ModalPresentation(true)]
    public class FoodClubCouponRedemptionFragment : BaseFragment<FoodClubCouponRedemptionViewModel>
    {
        protected override int FragmentId => Resource.Layout.FragmentFoodClubCouponRedemption;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var baseView = base.OnCreateView(inflater, container, savedInstanceState);

            if (baseView.FindViewById<ImageView>(Resource.Id.CouponImageView) is ImageView barcodeView)
            {
                // The listener stays registered, so the barcode is drawn again on each global
                // layout pass at the view's current size.
                barcodeView.ViewTreeObserver?.AddOnGlobalLayoutListener(new BarcodeImageLayoutListener(barcodeView, ViewModel.CouponNumber));
            }

            return baseView;
        }

        public override bool OnBackPressed()
        {
            try
            {
                ViewModel.CloseCommand.Execute();
                // True reports the back press as handled; if the close command throws, false
                // reports it as not handled.
                return true;
            }
            catch
            {
                return false;
            }
        }

        public class BarcodeImageLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
        {
            private readonly ImageView _barcodeView;
            private readonly string _barcodeValue;

            public BarcodeImageLayoutListener(ImageView barcodeView, string barcodeValue)
            {
                _barcodeView = barcodeView;
                _barcodeValue = barcodeValue;
            }

            public void OnGlobalLayout()
            {
                if (_barcodeView != null)
                {
                    SetBarcode();
                }
            }

            private void SetBarcode()
            {
                var writer = new ZXing.Mobile.BarcodeWriter
                {
                    Format = BarcodeFormat.CODE_128,
                    Options = new EncodingOptions
                    {
                        Width = _barcodeView.Width,
                        Height = _barcodeView.Height,
                        Margin = 0
                    }
                };
                var bitmap = writer.Write(_barcodeValue);
                _barcodeView.SetImageBitmap(bitmap);
            }
        }
    }
}
