// Stand-in of the host program's plug-in API: the region classes, only with
// the members the plug-in calls, written for this project. It is not the host's own code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SMath.Drawing;
using SMath.Manager;
using SMath.Math;
using SMath.Math.TypeHandling;

namespace SMath.Controls
{
	public enum ElementPosition
	{
		Left,
		Right
	}

	public enum LocationCorrectionMode
	{
		None,
		VerticalTop
	}

	public class PaintEventOptions
	{
		public GraphicsWrapper Graphics { get; private set; }
		/// <summary>The region's bounds on the worksheet.</summary>
		public Rectangle ClipRectangle { get; private set; }

		public PaintEventOptions(GraphicsWrapper graphics, Rectangle clipRectangle)
		{
			Graphics = graphics;
			ClipRectangle = clipRectangle;
		}
	}

	public class MouseEventOptions
	{
	}

	public interface IRegionForViewer
	{
		bool CreateControlContent(Control control, ref bool showOrdinal);
		void UpdateLayout();
	}

	public abstract class RegionBase
	{
		protected SessionProfile SessionProfile { get; private set; }
		public Worksheet Parent { get; internal set; }
		/// <summary>The area that holds the region, or null.</summary>
		public Area Area { get; internal set; }
		public virtual FontInfo Font { get; set; }
		public Point Location { get; set; }
		public virtual Size Size { get; set; }
		/// <summary>False when the region's evaluation is disabled.</summary>
		public bool Evaluable { get; set; }
		public bool InputDataVisibility { get; set; }

		protected RegionBase(SessionProfile sessionProfile)
		{
			SessionProfile = sessionProfile;
			Font = new FontInfo("Arial", 10F, FontStyle.Regular);
			Evaluable = true;
			InputDataVisibility = true;
		}

		protected RegionBase(RegionBase region)
		{
			SessionProfile = region.SessionProfile;
			Font = region.Font;
			Location = region.Location;
			Size = region.Size;
			Evaluable = region.Evaluable;
			InputDataVisibility = region.InputDataVisibility;
		}

		public abstract RegionBase Clone();

		public virtual void InitLayout()
		{
		}

		public virtual void OnPaint(PaintEventOptions e)
		{
		}

		public virtual void OnEvaluation(Store store)
		{
		}

		public virtual void OnMouseDown(MouseEventOptions e)
		{
		}

		public virtual void FromXml(StorageReader storage, FileParsingContext parsingContext)
		{
		}

		public virtual void ToXml(StorageWriter storage, FileParsingContext parsingContext)
		{
		}

		public void RequestEvaluation(bool full)
		{
			if (Parent != null)
				Parent.StartEvaluation(0, int.MaxValue, full, false);
		}

		public void Invalidate()
		{
			if (Parent != null)
				Parent.Invalidate();
		}

		public void CreateHistoryStep(string name)
		{
			if (Parent != null)
				Parent.CreateHistoryStep(name);
		}

		protected void DrawText(PaintEventOptions e, string text, Color color)
		{
			using (System.Drawing.Font font = Font.ToFont())
			using (SolidBrush brush = new SolidBrush(color))
				e.Graphics.Unwrap<System.Drawing.Graphics>().DrawString(text, font, brush, e.ClipRectangle.Location);
		}

		protected Size Measure(string text)
		{
			using (System.Drawing.Font font = Font.ToFont())
				return TextRenderer.MeasureText(text.Length == 0 ? " " : text, font);
		}
	}

	public abstract class RegionEvaluable : RegionBase
	{
		protected RegionEvaluable(SessionProfile sessionProfile) : base(sessionProfile)
		{
		}

		protected RegionEvaluable(RegionEvaluable region) : base(region)
		{
		}

		public Rectangle InnerBounds { get { return new Rectangle(Point.Empty, Size); } }

		protected internal virtual void Resize()
		{
		}
	}

	/// <summary>A region that holds a canvas region of type T and paints it.</summary>
	public abstract class RegionHolder<T> : RegionBase where T : RegionEvaluable
	{
		readonly T canvas;

		public ElementPosition DescriptionLocation { get; set; }
		public bool FixedLayout { get; set; }

		protected RegionHolder(SessionProfile sessionProfile) : base(sessionProfile)
		{
			canvas = (T)Activator.CreateInstance(typeof(T), sessionProfile);
		}

		protected RegionHolder(RegionHolder<T> region) : base(region)
		{
			canvas = (T)region.canvas.Clone();
			DescriptionLocation = region.DescriptionLocation;
			FixedLayout = region.FixedLayout;
		}

		public override Size Size
		{
			get { return canvas.Size; }
			set { }
		}

		public override void InitLayout()
		{
			canvas.Resize();
		}

		public override void OnEvaluation(Store store)
		{
			canvas.OnEvaluation(store);
		}

		public override void OnPaint(PaintEventOptions e)
		{
			canvas.OnPaint(e);
		}
	}

	public class TextRegion : RegionBase
	{
		readonly Dictionary<string, string> translations = new Dictionary<string, string>();

		public string Text { get; set; }
		/// <summary>The linked worksheet's path; empty for no link.</summary>
		public string Link { get; set; }

		public TextRegion(SessionProfile sessionProfile) : base(sessionProfile)
		{
			Text = string.Empty;
			Link = string.Empty;
		}

		public TextRegion(TextRegion region) : base(region)
		{
			Text = region.Text;
			Link = region.Link;
			translations = new Dictionary<string, string>(region.translations);
		}

		public string FontName
		{
			get { return Font.Name; }
			set { Font = new FontInfo(value, Font.Size, Font.Style); }
		}

		public float FontHeight
		{
			get { return Font.Size; }
			set { Font = new FontInfo(Font.Name, value, Font.Style); }
		}

		public bool Bold { get { return HasStyle(FontStyle.Bold); } set { SetStyle(FontStyle.Bold, value); } }
		public bool Italic { get { return HasStyle(FontStyle.Italic); } set { SetStyle(FontStyle.Italic, value); } }
		public bool Underline { get { return HasStyle(FontStyle.Underline); } set { SetStyle(FontStyle.Underline, value); } }

		bool HasStyle(FontStyle style)
		{
			return (Font.Style & style) == style;
		}

		void SetStyle(FontStyle style, bool on)
		{
			Font = new FontInfo(Font.Name, Font.Size, on ? Font.Style | style : Font.Style & ~style);
		}

		public override Size Size
		{
			get { return Measure(Text); }
			set { }
		}

		public void SetTranslationValue(string value, string lang)
		{
			translations[lang] = value;
		}

		/// <summary>Shows the text for lang, else the first translation there is.</summary>
		public void ShowTranslationValue(string lang)
		{
			string value;
			if (translations.TryGetValue(lang, out value))
				Text = value;
			else
				foreach (string first in translations.Values)
				{
					Text = first;
					break;
				}
		}

		public override RegionBase Clone()
		{
			return new TextRegion(this);
		}

		public override void OnPaint(PaintEventOptions e)
		{
			DrawText(e, Text, string.IsNullOrEmpty(Link) ? Color.Black : Color.Blue);
		}
	}

	/// <summary>A math region: its input as typed, split into terms. No math is computed.</summary>
	public class MathRegion : RegionBase
	{
		public List<Term> Input { get; private set; }

		public MathRegion(SessionProfile sessionProfile) : base(sessionProfile)
		{
			Input = new List<Term>();
		}

		public MathRegion(MathRegion region) : base(region)
		{
			Text = region.Text;
		}

		public string Text
		{
			get { return string.Concat(Input.ConvertAll(term => term.Text)); }
			set { Input = Term.Parse(value); }
		}

		public override string ToString()
		{
			return Text;
		}

		/// <summary>Measures the region again after its input or font changed.</summary>
		public void PrePainter()
		{
			Size = Measure(Text);
		}

		public override void InitLayout()
		{
			PrePainter();
		}

		public override RegionBase Clone()
		{
			return new MathRegion(this);
		}

		public override void OnPaint(PaintEventOptions e)
		{
			if (InputDataVisibility)
				DrawText(e, Text, Evaluable ? Color.Black : Color.Gray);
			else
				e.Graphics.Unwrap<System.Drawing.Graphics>().DrawRectangle(Pens.LightGray, new Rectangle(e.ClipRectangle.Location, new Size(20, 10)));
		}
	}

	/// <summary>An area holds the regions whose Area it is; a collapsed one hides them.</summary>
	public class Area : RegionBase
	{
		public bool Collapsed { get; set; }

		public Area(SessionProfile sessionProfile) : base(sessionProfile)
		{
			Size = new Size(400, 16);
		}

		public Area(Area region) : base(region)
		{
			Collapsed = region.Collapsed;
		}

		public override RegionBase Clone()
		{
			return new Area(this);
		}

		public override void OnMouseDown(MouseEventOptions e)
		{
			Collapsed = !Collapsed;
			Invalidate();
		}

		public override void OnPaint(PaintEventOptions e)
		{
			DrawText(e, (Collapsed ? "+ " : "- ") + new string('-', 40), Color.Gray);
		}
	}
}
