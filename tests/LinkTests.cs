/*
 * Tests the new-link and edit-links dialogs. Each handler is queued with Ui.When before the
 * command runs. A handler for a nested font or file dialog is queued just before the button that
 * opens it, since each such dialog blocks until a timer answers it.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SMath.Controls;
using Xunit;

namespace TextRegionUtilities.Tests
{
	public class LinkTests
	{
		[Fact]
		public void NewLinkInsertsTheTypedTextAndLinkInTheChosenFontTruncated()
		{
			var host = Ui.Host(null);
			Ui.When<newHyperlinkDialog>(dialog =>
			{
				Ui.Get<TextBox>(dialog, "textBox1").Text = "Go there";
				Ui.Get<TextBox>(dialog, "textBox2").Text = "other.sm";
				Ui.PickFont(new Font("DejaVu Serif", 11F, FontStyle.Underline));
				Ui.Get<Button>(dialog, "button4").PerformClick();
				Ui.Get<Button>(dialog, "button1").PerformClick();
			});
			host.Run(Ui.Insert(host, "add a new link to a worksheet"));

			var region = (TextRegion)Ui.Regions(host).Single();
			Assert.Equal("Go there", region.Text);
			Assert.Equal("other.sm", region.Link);
			Assert.Equal("DejaVu Serif", region.FontName);
			Assert.Equal(11F, region.FontHeight);
			Assert.True(region.Underline && !region.Bold);
		}

		[Fact]
		public void NewLinkOkNeedsBothTextAndLink()
		{
			var host = Ui.Host(null);
			bool[] enabled = new bool[3];
			Ui.When<newHyperlinkDialog>(dialog =>
			{
				var ok = Ui.Get<Button>(dialog, "button1");
				Ui.Get<TextBox>(dialog, "textBox1").Text = "text only";
				// OK is sampled after each edit; it is enabled only while both the text and the
				// link are filled.
				enabled[0] = ok.Enabled;
				Ui.Get<TextBox>(dialog, "textBox2").Text = "b.sm";
				enabled[1] = ok.Enabled;
				Ui.Get<TextBox>(dialog, "textBox1").Text = "";
				enabled[2] = ok.Enabled;
				// After button3 the sheet still holds one new text region, with an empty link.
				Ui.Get<Button>(dialog, "button3").PerformClick();
			});
			host.Run(Ui.Insert(host, "add a new link to a worksheet"));

			Assert.Equal(new[] { false, true, false }, enabled);
			Assert.Equal("", ((TextRegion)Ui.Regions(host).Single()).Link);
		}

		[Fact]
		public void EditLinksSetsBrowsedRelativeLinkAndEmptyRemovesIt()
		{
			var host = Ui.Host(ToolboxTests.Sheet.Replace("<region left='20' top='40'>", "<region left='20' top='25'><text>second</text></region><region left='20' top='40'>"));
			// The picked file lies below the worksheet's folder, so the link set is the relative
			// sub path.
			string picked = Path.Combine(Path.GetDirectoryName(host.Worksheet.FileName), "sub", "c.sm");
			Directory.CreateDirectory(Path.GetDirectoryName(picked));
			File.WriteAllText(picked, "<regions />");
			bool applyAtStart = true;
			Ui.When<editHyperlinkDialog>(dialog =>
			{
				var list = Ui.Get<ListBox>(dialog, "listBox1");
				var apply = Ui.Get<Button>(dialog, "button2");
				// Apply is disabled before any region is selected.
				applyAtStart = apply.Enabled;
				// Index 1 is "second", placed between the first text region and the math regions.
				list.SelectedIndex = 1;
				Ui.PickFile(picked);
				Ui.Get<Button>(dialog, "button4").PerformClick();
				apply.PerformClick();
				list.SelectedIndex = 0;
				// Applying an empty link box removes the first region's link.
				Ui.Get<TextBox>(dialog, "textBox1").Text = "";
				apply.PerformClick();
				dialog.Close();
			});
			Ui.Context(host, ToolboxTests.Toolbox(host), "edit links...");

			Assert.False(applyAtStart);
			var texts = Ui.Regions(host).OfType<TextRegion>().ToList();
			Assert.Equal("", texts[0].Link);
			Assert.Equal(Path.Combine("sub", "c.sm"), texts[1].Link);
			// Each apply records its own step.
			Assert.Equal(new[] { "Links", "Links" }, host.Worksheet.History);
		}
	}
}
