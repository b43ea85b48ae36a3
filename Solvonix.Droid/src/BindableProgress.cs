/*
 * Shows or hides a modal, non-cancelable processing dialog through a bindable Visible flag;
 * whether the dialog exists is the visibility state.
 */
using Android.App;
using Android.Content;

namespace Solvonix.Droid
{
  public class BindableProgress
  {
    private readonly Context _context;

    private Dialog _dialog;
    
    public BindableProgress(Context context)
    {
      this._context = context;
    }

    public bool Visible
    {
      get
      {
        return this._dialog != null;
      }

      set
      {
        // Repeated values are ignored, so setting true twice does not stack dialogs and setting
        // false with none shown does nothing.
        if (value == this.Visible)
          return;

        if (value)
        {
          this._dialog = new Dialog(this._context, Resource.Style.Theme_AppCompat_Light_Dialog_Alert);
          this._dialog.SetContentView(Resource.Layout.solvonix_genericprocessingpopup);
          this._dialog.SetCancelable(false);
          this._dialog.Show();
        }
        else
        {
          this._dialog.Dismiss();
          this._dialog = null;
        }
      }
    }
  }
}
