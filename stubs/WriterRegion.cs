// Stand-in of the Writer region plug-in, which is another program's plug-in: a region that holds
// formatted text (RTF) and paints it, with only the members the converter calls. Written for this
// project; it is not that plug-in's code.
using System;
using System.Drawing;
using System.Windows.Forms;

using SMath.Controls;
using SMath.Manager;

namespace Writer
{
	public class WriterRegion : RegionBase
	{
		string rtf = string.Empty;
		string text = string.Empty;

		public WriterRegion(SessionProfile sessionProfile) : base(sessionProfile)
		{
		}

		public WriterRegion(WriterRegion region) : base(region)
		{
			Rtf = region.Rtf;
		}

		/// <summary>The region's content as RTF; its text and first font are what it paints.</summary>
		public string Rtf
		{
			get { return rtf; }
			set
			{
				rtf = value;
				using (RichTextBox box = new RichTextBox())
				{
					box.Rtf = value;
					box.Select(0, 0);
					text = box.Text;
					Font = new SMath.Drawing.FontInfo(box.SelectionFont.Name, box.SelectionFont.Size, box.SelectionFont.Style);
				}
			}
		}

		public override Size Size
		{
			get { return Measure(text); }
			set { }
		}

		public override RegionBase Clone()
		{
			return new WriterRegion(this);
		}

		public override void OnPaint(PaintEventOptions e)
		{
			DrawText(e, text, Color.DarkGreen);
		}

		public override void FromXml(StorageReader storage, FileParsingContext parsingContext)
		{
			Rtf = storage.Text;
		}

		public override void ToXml(StorageWriter storage, FileParsingContext parsingContext)
		{
			storage.Text = Rtf;
		}
	}

	/// <summary>The Writer plug-in's entry point as the host sees it.</summary>
	public class WriterPlugin : IPlugin, IPluginCustomRegion
	{
		public static readonly Guid Guid = new Guid("5922d677-323f-4327-8c68-be902d8339ad");

		public void Initialize()
		{
		}

		public MenuButton[] GetMenuItems(SessionProfile sessionProfile)
		{
			return new MenuButton[0];
		}

		public RegionBase CreateNew(SessionProfile sessionProfile)
		{
			return new WriterRegion(sessionProfile);
		}

		public string[] SupportedClipboardFormats { get { return new string[0]; } }
		public DragAndDropFileType[] DragAndDropFileTypes { get { return new DragAndDropFileType[0]; } }

		public MenuButton[] GetContextMenuItems(MenuContext context)
		{
			return new MenuButton[0];
		}

		public string TagName { get { return "writer"; } }
		public Type RegionType { get { return typeof(WriterRegion); } }
	}
}
