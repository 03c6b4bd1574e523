/*
 * Tests the toolbox region: inserting, painting, refreshing and saving it, and setting math fonts
 * through its dialog. Sheet, shared with other test files, holds a linked two-line text region,
 * two math regions and a toolbox, which tests alter by string replacement.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ExampleHost;
using SMath.Controls;
using SMath.Drawing;
using Xunit;

namespace TextRegionUtilities.Tests
{
	public class ToolboxTests
	{
		internal const string Sheet = @"<regions>
  <region left='20' top='10'><text link='a.sm'>first
line</text></region>
  <region left='20' top='40'><math>x:=2</math></region>
  <region left='20' top='70'><math>y:=x+1</math></region>
  <region left='20' top='100'><tru /></region>
</regions>";

		/// <summary>
		/// Single throws unless exactly one toolbox exists.
		/// </summary>
		internal static TRURegion Toolbox(HostForm host)
		{
			return Ui.Regions(host).OfType<TRURegion>().Single();
		}

		[Fact]
		public void InsertedToolboxPaintsEvaluatesReevaluatesOnClickAndIsSavedWithTheWorksheet()
		{
			// The toolbox is removed so the insert command adds the only one.
			var host = Ui.Host(Sheet.Replace("<region left='20' top='100'><tru /></region>", ""));
			host.Run(Ui.Insert(host, "insert a toolbox"));
			TRURegion toolbox = Toolbox(host);

			Assert.Equal(host.Worksheet.FileName, toolbox.FilePath);
			Assert.Equal(new[] { "first↵line" }, toolbox.TextRegions.Select(r => r.Text));
			Assert.Equal(new[] { 1, 2 }, toolbox.MathRegions.Select(r => r.ID));
			Assert.Equal("a.sm", toolbox.TextRegions[0].Link);

			using (Bitmap bitmap = new Bitmap(60, 40))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.Red);
				// Painting into a 50 by 25 rectangle on a red 60 by 40 bitmap turns a pixel inside
				// white and leaves one outside red.
				toolbox.OnPaint(new PaintEventOptions(new GraphicsWrapper(graphics), new Rectangle(0, 0, 50, 25)));
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(55, 35).ToArgb());
			}

			// A region added later is listed only after a mouse down makes the toolbox collect
			// again.
			host.Worksheet.CreateRegions(new RegionBase[] { new TextRegion((SMath.Manager.SessionProfile)null) { Text = "later" } }, false, LocationCorrectionMode.VerticalTop);
			Assert.Single(toolbox.TextRegions);
			toolbox.OnMouseDown(new MouseEventOptions());
			Assert.Equal(2, toolbox.TextRegions.Count);

			host.Worksheet.Save(host.Worksheet.FileName);
			var reopened = new HostForm(host.Worksheet.FileName);
			// The reopened toolbox lists both text regions.
			Assert.Equal(2, Toolbox(reopened).TextRegions.Count);
		}

		[Fact]
		public void EditFontsSetsThePickedFontOnCheckedMathRegionsInOneStep()
		{
			var host = Ui.Host(Sheet);
			TRURegion toolbox = Toolbox(host);
			Ui.When<editMathFontsDialog>(dialog =>
			{
				var list = Ui.Get<CheckedListBox>(dialog, "checkedListBox1");
				// Only the second math region is checked and selected, so the first keeps Arial.
				list.SetItemChecked(1, true);
				list.SelectedIndex = 1;
				Ui.PickFont(new Font("DejaVu Serif", 14F, FontStyle.Italic));
				Ui.Get<Button>(dialog, "button4").PerformClick();
				Ui.Get<Button>(dialog, "button2").PerformClick();
				dialog.Close();
			});
			Ui.Context(host, toolbox, "edit fonts...");

			var math = Ui.Regions(host).OfType<MathRegion>().ToList();
			Assert.Equal("Arial", math[0].Font.Name);
			Assert.Equal("DejaVu Serif", math[1].Font.Name);
			Assert.Equal(14F, math[1].Font.Size);
			Assert.Equal(FontStyle.Italic, math[1].Font.Style);
			// The change is one undo step.
			Assert.Equal(new[] { "MathFonts" }, host.Worksheet.History);
		}
	}
}
