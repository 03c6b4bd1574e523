// Stand-in of the host program's plug-in API: only the members the plug-in
// calls, written for this project. It is not the host's own code.
using System.Drawing;

namespace SMath.Drawing
{
	/// <summary>A region's font: family name, size in points and style.</summary>
	public class FontInfo
	{
		public string Name { get; private set; }
		public float Size { get; private set; }
		public FontStyle Style { get; private set; }

		public FontInfo(string name, float size, FontStyle style)
		{
			Name = name;
			Size = size;
			Style = style;
		}

		/// <summary>Line height in pixels.</summary>
		public int Height
		{
			get { using (System.Drawing.Font font = ToFont()) return font.Height; }
		}

		public System.Drawing.Font ToFont()
		{
			return new System.Drawing.Font(Name, Size, Style);
		}
	}

	public class ColorBrush
	{
		public Color Color { get; private set; }

		public ColorBrush(Color color)
		{
			Color = color;
		}
	}

	public static class ColorBrushes
	{
		public static readonly ColorBrush Black = new ColorBrush(Color.Black);
	}

	/// <summary>The painting surface handed to regions: a wrapper over System.Drawing.Graphics.</summary>
	public class GraphicsWrapper
	{
		readonly System.Drawing.Graphics graphics;

		public GraphicsWrapper(System.Drawing.Graphics graphics)
		{
			this.graphics = graphics;
		}

		public void FillRectangle(ColorBrush brush, int x, int y, int width, int height)
		{
			using (SolidBrush solid = new SolidBrush(brush.Color))
				graphics.FillRectangle(solid, x, y, width, height);
		}

		public T Unwrap<T>() where T : class
		{
			return graphics as T;
		}
	}
}
