using System.Drawing;

namespace TextRegionUtilities
{
	/// <summary>
	/// The plug-in's images. Both are blank 16x16 placeholders.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap folder
		{
			get { return new Bitmap(16, 16); }
		}
		internal static Bitmap SSLogo16
		{
			get { return new Bitmap(16, 16); }
		}
	}
}
