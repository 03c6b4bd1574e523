/*
 * A region holding a TRUCanvas. On each evaluation it snapshots the worksheet's text and math
 * regions into lists keyed by their enumerator index, and it keeps the worksheet file path used
 * for relative links. The dialogs read these lists and map IDs back to regions by index. Layout
 * init and loading from XML request evaluation, and a mouse down on an evaluable toolbox starts
 * worksheet evaluation, so the snapshot is refreshed before the context menu's dialogs use it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SMath.Drawing;
using SMath.Manager;
using SMath.Controls;
using SMath.Math;
using SMath.Math.TypeHandling;

namespace TextRegionUtilities
{
	public class TRURegion : RegionHolder<TRUCanvas>, IRegionForViewer
	{
		public string FilePath { get; set; }
		#region text and math regions informations

		public class TextRegionInfo
		{
			/// <summary>
			/// The region's position in the parent's enumerator at the last evaluation. It no
			/// longer matches once regions are added or removed, until the next evaluation.
			/// </summary>
			public int ID { get; set; }
			public string Text { get; set; }
			public string Link { get; set; }
			public TextRegionInfo(int id, string text, string link)
			{
				ID = id;
				Text = text;
				Link = link;
			}
		}
		public List<TextRegionInfo> TextRegions { get; set; }
		
		public class MathRegionInfo
		{
			public int ID { get; set; }
			public string Text { get; set; }
			
			public MathRegionInfo(int id, string text)
			{
				ID = id;
				Text = text;
			}
		}

		public List<MathRegionInfo> MathRegions { get; set; }

		#endregion
		
		
		
		public Font SelectedFont {get; set;}
		
		internal SessionProfile Profile {	get { return SessionProfile; }	}
		
		public bool SaveCustomFilePath;
		public TRURegion(SessionProfile sessionProfile) : base(sessionProfile)
		{
			// Empty until an evaluation sees a saved file name; the batch-links menu item stays
			// disabled while it is empty.
			FilePath = string.Empty;
			SelectedFont = new Font(Font.Name, Font.Size, Font.Style);
			TextRegions = new List<TextRegionInfo>();
			MathRegions = new List<MathRegionInfo>();
			
			this.DescriptionLocation = ElementPosition.Right;
			this.InputDataVisibility = false;
			FixedLayout = true;
		}
		/// <summary>
		/// Copies the path and shares the font object; the region lists are not copied, and
		/// OnEvaluation rebuilds them.
		/// </summary>
		public TRURegion(TRURegion region) : base(region)
		{
			this.FilePath = region.FilePath;
			this.SelectedFont = region.SelectedFont;
		}
		public override SMath.Controls.RegionBase Clone()
		{
			return new TRURegion(this);
		}
		
		public override void InitLayout()
		{
			base.InitLayout();
			RequestEvaluation(true);
		}
		
		public override void OnEvaluation(Store store)
		{
			// Fresh lists each time, so earlier snapshots held by bound dialogs are left
			// untouched.
			TextRegions = new List<TextRegionInfo>();
			MathRegions = new List<MathRegionInfo>();
			
			RegionsEnumerator regions = Parent.GetRegionsEnumerator();
			while (regions.MoveNext())
			{
				if (regions.Current is TextRegion)
				{
					// Line breaks are normalised before being shown as one glyph, so "a\r\nb\rc"
					// becomes "a↵b↵c". Replacing the pair first stops \r\n from turning into two
					// marks.
					TextRegions.Add(new TextRegionInfo(regions.CurrentIndex, (regions.Current as TextRegion).Text.Replace("\r\n", "\n").Replace('\r', '\n').Replace('\n', '↵'), (regions.Current as TextRegion).Link));
				} else if (regions.Current is MathRegion)
				{
					MathRegions.Add(new MathRegionInfo(regions.CurrentIndex, (regions.Current as MathRegion).ToString()));
				}
			}
			
			// An unsaved worksheet keeps the previous path.
			if (!string.IsNullOrEmpty(store.FileName))
				FilePath = store.FileName;
				
			Invalidate();
		}
		
		public override void OnPaint(PaintEventOptions e)
		{			
			base.InputDataVisibility = false;
			
			base.OnPaint(e);

			
			// A small black square at the top right marks the toolbox as not evaluable.
			if (!this.Evaluable)
			    e.Graphics.FillRectangle(ColorBrushes.Black, e.ClipRectangle.Right - 4, e.ClipRectangle.Y - 2, 6, 6);
		}
		
		public override void FromXml(StorageReader storage, FileParsingContext parsingContext)
		{
			base.FromXml(storage, parsingContext);
			RequestEvaluation(true);
		}
		public override void ToXml(StorageWriter storage, FileParsingContext parsingContext)
		{
			base.ToXml(storage, parsingContext);
		}

        public override void OnMouseDown(MouseEventOptions e)
        {
            if (Evaluable)
                Parent.StartEvaluation(0, int.MaxValue, true, false);

            base.OnMouseDown(e);
        }

		public bool CreateControlContent(Control control, ref bool showOrdinal)
		{
			control.Size = new Size(0, 0);
			control.Height -= 5;
			return true;
		}

		public void UpdateLayout()
		{
		}
	}
}
