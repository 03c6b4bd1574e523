// Example host: does the host program's part for the plug-in, and no more. It opens a worksheet,
// registers the plug-ins, shows the Insert menu, File > Save, and paints the regions; a right-click
// on a plug-in's region opens that plug-in's context menu, a left-click calls OnMouseDown.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SMath.Controls;
using SMath.Drawing;
using SMath.Manager;

namespace ExampleHost
{
	public class HostForm : Form
	{
		readonly SessionProfile profile;
		readonly Panel canvas = new DoubleBufferedPanel();
		readonly MenuStrip menu = new MenuStrip();

		public Worksheet Worksheet { get; private set; }
		public List<MenuButton> InsertItems { get; private set; }

		/// <summary>Opens the worksheet at path (a new one under that name when the file does not
		/// exist; an unsaved one when path is null).</summary>
		public HostForm(string path)
		{
			// The profile's Language is built from a 76-entry string table in which only one entry
			// is filled.
			string[] strings = new string[76];
			strings[75] = "Text";
			profile = new SessionProfile(new Language("ENG", strings));

			// The list is cleared first so the manager holds exactly these two plug-ins, and each
			// is initialized before the worksheet is opened or any menu is requested.
			PluginsManager.Plugins.Clear();
			PluginsManager.Plugins.Add(new PluginInfo(new Guid("0d7a7e3c-8f5e-4b44-9d64-5c1f0e6b1a01"), new TextRegionUtilities.Implementer(), new Version(1, 0), true));
			PluginsManager.Plugins.Add(new PluginInfo(Writer.WriterPlugin.Guid, new Writer.WriterPlugin(), new Version(0, 3, 5900), true));
			foreach (PluginInfo info in PluginsManager.Plugins)
				info.Plugin.Initialize();

			// The path is made absolute before the existence check, so the worksheet and the title
			// bar both get the full name.
			if (path != null)
				path = Path.GetFullPath(path);
			// Only an existing file is loaded; a missing file or a null path gives a new worksheet
			// under that name, or with no name.
			Worksheet = path != null && File.Exists(path) ? Worksheet.Load(path, profile) : new Worksheet(profile, path);
			// Any change the worksheet reports repaints the whole canvas; the double-buffered
			// panel keeps those repaints from flickering.
			Worksheet.Invalidated += delegate { canvas.Invalidate(); };

			ToolStripMenuItem file = new ToolStripMenuItem("File");
			file.DropDownItems.Add("Save", null, delegate { Save(); });
			ToolStripMenuItem insert = new ToolStripMenuItem("Insert");
			InsertItems = new List<MenuButton>();
			foreach (IPluginCustomRegion plugin in PluginsManager.CustomRegions)
				InsertItems.AddRange(plugin.GetMenuItems(profile));
			AddItems(insert.DropDownItems, InsertItems.ToArray());
			menu.Items.Add(file);
			menu.Items.Add(insert);

			canvas.Dock = DockStyle.Fill;
			canvas.BackColor = Color.White;
			canvas.Paint += CanvasPaint;
			canvas.MouseDown += CanvasMouseDown;
			Controls.Add(canvas);
			// The menu is added after the fill-docked canvas, so it is laid out first and the
			// canvas fills only the space below it.
			Controls.Add(menu);
			MainMenuStrip = menu;
			ClientSize = new Size(700, 500);
			Text = path ?? "(unsaved worksheet)";
		}

		/// <summary>
		/// Copies a MenuButton tree into WinForms items recursively. A button whose text is "-"
		/// becomes a separator that keeps only its visibility. A button without an Action is still
		/// shown, with its children, but clicking it does nothing.
		/// </summary>
		void AddItems(ToolStripItemCollection target, MenuButton[] items)
		{
			foreach (MenuButton button in items)
			{
				if (button.Text == "-")
				{
					target.Add(new ToolStripSeparator() { Visible = button.Visible });
					continue;
				}
				MenuButton item = button;
				ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text);
				menuItem.Enabled = item.Enabled;
				menuItem.Visible = item.Visible;
				if (item.Action != null)
					menuItem.Click += delegate { Run(item); };
				// The button's children become this item's submenu and are built the same way.
				AddItems(menuItem.DropDownItems, item.Children);
				target.Add(menuItem);
			}
		}

		/// <summary>Runs a menu item's action; a region it creates goes below the last region.</summary>
		public void Run(MenuButton item)
		{
			// Each run gets fresh args. The action reports a newly created region through
			// CurrentRegion; if it reports none, the worksheet is left unchanged.
			MenuButtonArgs args = new MenuButtonArgs(profile);
			item.Action(args);
			if (args.CurrentRegion == null)
				return;
			// Finds the lowest bottom edge plus a 10-pixel gap, starting from 10 on an empty
			// sheet. For example, regions ending at y=40 and y=120 give 130, so the new region is
			// placed at (20, 130).
			int bottom = 10;
			RegionsEnumerator regions = Worksheet.GetRegionsEnumerator();
			while (regions.MoveNext())
				bottom = Math.Max(bottom, regions.Current.Location.Y + regions.Current.Size.Height + 10);
			args.CurrentRegion.Location = new Point(20, bottom);
			Worksheet.CreateRegions(new RegionBase[] { args.CurrentRegion }, true, LocationCorrectionMode.VerticalTop);
		}

		/// <summary>The context menu of the plug-in whose region this is; null for other regions.</summary>
		public MenuButton[] ContextItems(RegionBase region)
		{
			// Picks the first plug-in whose RegionType equals the region's exact runtime type; a
			// subclass of that type matches no plug-in.
			foreach (IPluginCustomRegion plugin in PluginsManager.CustomRegions)
				if (plugin.RegionType == region.GetType())
					return plugin.GetContextMenuItems(new MenuContext(new RegionBase[] { region }, profile));
			return null;
		}

		/// <summary>
		/// An unnamed worksheet (empty FileName) asks for a path first, and cancelling that dialog
		/// saves nothing. After saving, the title shows the path and an evaluation is started.
		/// </summary>
		void Save()
		{
			string path = Worksheet.FileName;
			if (path.Length == 0)
			{
				SaveFileDialog dialog = new SaveFileDialog() { Filter = "Worksheets (*.sm)|*.sm" };
				if (dialog.ShowDialog() != DialogResult.OK)
					return;
				path = dialog.FileName;
			}
			Worksheet.Save(path);
			Text = path;
			Worksheet.StartEvaluation(0, int.MaxValue, true, false);
		}

		/// <summary>
		/// A region is painted and can be clicked unless it lies in an area that is collapsed.
		/// </summary>
		static bool InView(RegionBase region)
		{
			return region.Area == null || !region.Area.Collapsed;
		}

		void CanvasPaint(object sender, PaintEventArgs e)
		{
			// Regions paint in enumeration order, each inside a rectangle built from its own
			// location and size.
			GraphicsWrapper graphics = new GraphicsWrapper(e.Graphics);
			RegionsEnumerator regions = Worksheet.GetRegionsEnumerator();
			while (regions.MoveNext())
				if (InView(regions.Current))
					regions.Current.OnPaint(new PaintEventOptions(graphics, new Rectangle(regions.Current.Location, regions.Current.Size)));
		}

		void CanvasMouseDown(object sender, MouseEventArgs e)
		{
			// Every region in view that contains the point is checked, and the last one in
			// enumeration order wins, so where regions overlap the later region gets the click.
			RegionBase hit = null;
			RegionsEnumerator regions = Worksheet.GetRegionsEnumerator();
			while (regions.MoveNext())
				if (InView(regions.Current) && new Rectangle(regions.Current.Location, regions.Current.Size).Contains(e.Location))
					hit = regions.Current;
			if (hit == null)
				return;
			// The left button goes to the region's OnMouseDown; any other button, middle included,
			// tries the plug-in context menu.
			if (e.Button == MouseButtons.Left)
			{
				hit.OnMouseDown(new MouseEventOptions());
				return;
			}
			// Only regions owned by a custom-region plug-in get a menu; clicks on other regions
			// are ignored.
			MenuButton[] items = ContextItems(hit);
			if (items == null)
				return;
			ContextMenuStrip context = new ContextMenuStrip();
			AddItems(context.Items, items);
			context.Show(canvas, e.Location);
		}

		class DoubleBufferedPanel : Panel
		{
			public DoubleBufferedPanel()
			{
				DoubleBuffered = true;
			}
		}
	}

	static class Program
	{
		/// <summary>
		/// Windows Forms and its common dialogs need a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			// The first command-line argument, if there is one, is the worksheet path; without it
			// an unsaved worksheet opens.
			Application.Run(new HostForm(args.Length > 0 ? args[0] : null));
		}
	}
}
