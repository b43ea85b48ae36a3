/*
 * Defines the app's shared palette as System.Drawing.Color statics, plus an extension that turns
 * any Color into a #RRGGBB string. Three-argument FromArgb calls give fully opaque colours.
 * Four-argument calls pass alpha first, so a few entries are partly transparent. Fields are
 * grouped by feature: general UI, promotion gradients, the care collection, curbside status and
 * the August 2020 flat palette.
 */
using System.Drawing;

namespace Solvonix.Core
{
	public static class Colors
	{
		/// <summary>
		/// Writes R, G and B as two uppercase hex digits each and drops alpha. So SolvonixNewBlue
		/// (0, 25, 82) gives #001952, and Transparent gives #000000, the same as Black.
		/// </summary>
		public static string ToHexString(this Color c) => "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");

		public static Color White = Color.FromArgb(0xff, 0xff, 0xff);
		/// <summary>
		/// SolvonixBlue differs from Blue only in its red channel, 0x01 against 0x00.
		/// </summary>
		public static Color SolvonixBlue = Color.FromArgb(0x01, 0xab, 0xe8);
		public static Color Blue = Color.FromArgb(0x00, 0xab, 0xe8);
		public static Color Teal = Color.FromArgb(0x00, 0x90, 0x96);
		public static Color DarkerTeal = Color.FromArgb(0x09, 0x59, 0x6B);
		public static Color MutedBlue = Color.FromArgb(0xb2, 0xc9, 0xd1);
		public static Color LightGray = Color.FromArgb(0xe6, 0xe6, 0xe6);
		public static Color MediumGray = Color.FromArgb(0x92, 0x92, 0x92);
		public static Color MediumGray2 = Color.FromArgb(0xaa, 0xaa, 0xaa);
		public static Color Transparent = Color.FromArgb(0x00, 0x00, 0x00, 0x00);
		public static Color DarkGray = Color.FromArgb(0x52, 0x52, 0x52);
		public static Color Red = Color.FromArgb(0xe7, 0x2c, 0x2a);
		public static Color Black = Color.FromArgb(0x00, 0x00, 0x00);
		public static Color HomePageGrey = Color.FromArgb(0xe7, 0xed, 0xee);
		public static Color ShadowGrey = Color.FromArgb(0x92, 0x92, 0x92);
		public static Color GreyDisabled = Color.FromArgb(0xd3, 0xd2, 0xd2);
		public static Color HolidayMessageGreen = Color.FromArgb(0x00, 0x8f, 0x00);
		public static Color BopusGreen = Color.FromArgb(0x00, 0x8f, 0x00);
		public static Color BopusYellow = Color.FromArgb(0xff, 0xb3, 0x24);
		public static Color ClickableElements = Color.FromArgb(0x01, 0xaA, 0xe7);
		public static Color ClickableElementsBold = Color.FromArgb(0x01, 0xaA, 0xe7);
		public static Color TitleBold = Color.FromArgb(0x33, 0x33, 0x33);
		public static Color BodyTextRegular = Color.FromArgb(0x52, 0x52, 0x52);
		public static Color BodyTextBold = Color.FromArgb(0x1f, 0x1f, 0x1f);

		//Gradient used for Tag Promotion Banner
		public static Color BlueGradient = Color.FromArgb(0x4, 0xab, 0xe5);
		/// <summary>
		/// GreenGradient formats as #90D27E through ToHexString, and its partner BlueGradient as
		/// #04ABE5.
		/// </summary>
		public static Color GreenGradient = Color.FromArgb(0x90, 0xd2, 0x7e);


		//CompleteCareCollection
		public static Color CompleteCareBackground = Color.FromArgb(244, 246, 246);
		public static Color CompleteCareDashedLine = Color.FromArgb(169, 181, 186);
		/// <summary>
		/// Alpha 127 makes this shadow roughly half transparent. ToHexString drops that alpha and
		/// yields #A4A4A4.
		/// </summary>
		public static Color CompleteCareShadow = Color.FromArgb(127, 164, 164, 164);
		public static Color CompleteCareHzLine = Color.FromArgb(233, 236, 237);

		/// <summary>
		/// Alpha 247 here and 240 on GradientGroupGreen make these two slightly see-through, unlike
		/// the opaque Blue2 and Blue3 between them.
		/// </summary>
		public static Color GradientGroupBlue1 = Color.FromArgb(247, 0, 169, 231);
		public static Color GradientGroupBlue2 = Color.FromArgb(71, 192, 201);
		public static Color GradientGroupBlue3 = Color.FromArgb(60, 201, 199);
		public static Color GradientGroupGreen = Color.FromArgb(240, 148, 211, 122);

		public static Color SpaClubToolTipBg = Color.FromArgb(101, 101, 101);

		// Curbside RGB calues for status and order banner
		public static Color CurbsideStep1StatusColor = Color.FromArgb(152, 96, 3);
		/// <summary>
		/// Steps two and three, the ready state and the open-store state all share 65, 117, 5
		/// (#417505). Step one and the default state share 152, 96, 3.
		/// </summary>
		public static Color CurbsideStep23StatusColor = Color.FromArgb(65, 117, 5);
		public static Color CurbsideDefaultStatusColor = Color.FromArgb(152, 96, 3);
		public static Color CurbsideReadyStatusColor = Color.FromArgb(65, 117, 5);
		public static Color CurbsideStoreStatusOpenedColor = Color.FromArgb(65, 117, 5);
		public static Color CurbsideStoreStatusClosedColor = Color.FromArgb(51, 51, 51);
		public static Color SolvonixAdaBlue   = Color.FromArgb(0, 120, 178);
		public static Color CurbsideBannerBg   = Color.FromArgb(18, 117, 1);

		// Colors  	as per flat design specs August 2020 release
		public static Color SolvonixNewBlue = Color.FromArgb(0, 25, 82);
		public static Color SolvonixNewYellow = Color.FromArgb(255, 211, 5);
		public static Color SolvonixNewCharcoal = Color.FromArgb(51, 51, 51);
		public static Color SolvonixNewDarkGray = Color.FromArgb(101, 101, 101);
		public static Color SolvonixNewOrange = Color.FromArgb(249,205,133 );
		/// <summary>
		/// 185, 245, 255 is 0xB9F5FF, the LightBlue integer in BrandConstants.ColorsAug2020. Most
		/// colours in this block pair with an integer in that class the same way.
		/// </summary>
		public static Color SolvonixNewLightBlue = Color.FromArgb(185, 245, 255);
		public static Color SolvonixNewBlueTint = Color.FromArgb(232, 250, 254);
		public static Color SolvonixNewChalk = Color.FromArgb(242, 242, 242);
		public static Color SolvonixNewErrorRed = Color.FromArgb(224, 41, 36);
		public static Color SolvonixNewSuccessGreen = Color.FromArgb(0, 117, 0);
		public static Color SolvonixNewBurntOrange = Color.FromArgb(184, 83, 0);
		public static Color SolvonixNewDisabledGray  = Color.FromArgb(101,101,101);

	}
}
