// Stand-in for Mono.Android (Android.Resource, the framework's resource ids; not served here): the ids the project
// names, with the values of Debian's android-framework-res (framework-res.apk).
namespace Android
{
	public sealed partial class Resource
	{
		public sealed partial class Id
		{
			public const int Content = 0x01020002;
			public const int Home = 0x0102002c;
		}

		public sealed partial class Animation
		{
			public const int FadeIn = 0x010a0000;
			public const int FadeOut = 0x010a0001;
		}

		public sealed partial class Attribute
		{
			public const int EditTextStyle = 0x0101006e;
			public const int StateEnabled = 0x0101009e;
			public const int TextViewStyle = 0x01010084;
		}
	}
}
