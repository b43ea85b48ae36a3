// Stand-in for the tomergoldst Tooltips binding (Com.Tomergoldst.Tooltips, not served here): a tooltip is a text view
// added to the root view group it is given, and the manager shows and dismisses it.
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Com.Tomergoldst.Tooltips
{
	public partial class ToolTip : Java.Lang.Object
	{
		public const int AlignCenter = 0;
		public const int AlignLeft = 1;
		public const int AlignRight = 2;
		public const int PositionAbove = 0;
		public const int PositionBelow = 1;

		internal ToolTip(Builder builder) { Context = builder.Context; Anchor = builder.Anchor; Root = builder.Root; Message = builder.Message; }
		public Context Context { get; }
		public View Anchor { get; }
		public ViewGroup Root { get; }
		public Java.Lang.ICharSequence Message { get; }

		public partial class Builder : Java.Lang.Object
		{
			public Builder(Context context, View anchorView, ViewGroup rootView, Java.Lang.ICharSequence message, int position)
			{
				Context = context; Anchor = anchorView; Root = rootView; Message = message;
			}
			internal Context Context { get; }
			internal View Anchor { get; }
			internal ViewGroup Root { get; }
			internal Java.Lang.ICharSequence Message { get; }
			/// <summary>
			/// These setters ignore their argument, while the library's builder keeps the align,
			/// colours, arrow and offsets for the tip.
			/// </summary>
			public Builder SetAlign(int align) => this;
			public Builder SetBackgroundColor(Color color) => this;
			public Builder SetBackgroundColor(int color) => this;
			public Builder SetTextSize(float size) => this;
			public Builder SetTextColor(Color color) => this;
			public Builder WithArrow(bool value) => this;
			public Builder SetOffsetX(int offset) => this;
			public Builder SetOffsetY(int offset) => this;
			public Builder SetGravity(int gravity) => this;
			public ToolTip Build() => new ToolTip(this);
		}
	}

	public partial class ToolTipsManager : Java.Lang.Object
	{
		public View Show(ToolTip toolTip)
		{
			var view = new TextView(toolTip.Context) { Text = toolTip.Message?.ToString() };
			toolTip.Root?.AddView(view);
			return view;
		}

		public bool Dismiss(View tipView, bool byUser)
		{
			(tipView?.Parent as ViewGroup)?.RemoveView(tipView);
			return tipView != null;
		}
	}
}
