/*
 * Paints the toolbox's inner canvas as a white box with a centred "Aa" sample. Resize always
 * forces it back to 50 by 25. Evaluation does nothing.
 */
using System.Drawing;

using SMath.Manager;
using SMath.Controls;
using SMath.Math;
using SMath.Drawing;

namespace TextRegionUtilities
{
	public class TRUCanvas : RegionEvaluable
	{
		internal System.Drawing.StringFormat SF = new System.Drawing.StringFormat();
		internal Font TextFont = new Font(FontFamily.GenericSerif, 16F, FontStyle.Bold);
		internal Brush FrameBrush = new SolidBrush(Color.FromArgb(10, 10, 10, 10));
		internal Brush RibbonsBrush = new SolidBrush(Color.FromArgb(255, 20, 20, 20));
		internal int RibbonsHeight = 22;
		
		public TRUCanvas(SessionProfile sessionProfile) : base(sessionProfile)
		{
			SF.Alignment = StringAlignment.Center;
			SF.LineAlignment = StringAlignment.Center;
			SF.Trimming = StringTrimming.EllipsisCharacter;
			base.Size = new Size(50, 25);
			
		}
		public TRUCanvas(TRUCanvas region) : base(region)
		{
			// The copy shares the source's StringFormat; its font and brushes come from new field
			// initialisers.
			this.SF = region.SF;
		}
		public override void OnPaint(PaintEventOptions e)
		{
			base.OnPaint(e);
			
			// The fill starts at the clip origin and uses the inner bounds' size.
			e.Graphics.FillRectangle(new ColorBrush(Color.White), e.ClipRectangle.X, e.ClipRectangle.Y, InnerBounds.Width, InnerBounds.Height);
			e.Graphics.Unwrap<Graphics>().DrawString("Aa", TextFont, Brushes.Black, e.ClipRectangle, SF);
		}
		protected override void Resize()
		{
			// Fixed before the base resize runs, so a resize request cannot change the canvas
			// size.
			Size = new System.Drawing.Size(50, 25);
			
			base.Resize();
		}
		public override SMath.Controls.RegionBase Clone()
		{
			return new TRUCanvas(this);
		}
		public override void OnEvaluation(Store store)
		{
		}
	}
}
