/*
 * Tests converting checked text regions into Writer regions, and hiding the converter when the
 * Writer plug-in is absent. The first test gives the converted region explicit font attributes and
 * adds an unchecked "kept" region.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ExampleHost;
using SMath.Controls;
using SMath.Manager;
using Writer;
using Xunit;

namespace TextRegionUtilities.Tests
{
	public class ConvertTests
	{
		[Fact]
		public void ConvertReplacesCheckedTextRegionsByWriterRegionsInTheirFont()
		{
			var host = Ui.Host(ToolboxTests.Sheet.Replace("<region left='20' top='10'>", "<region left='20' top='10' font='DejaVu Serif' size='14' style='6'>")
				.Replace("<region left='20' top='40'>", "<region left='20' top='25'><text>kept</text></region><region left='20' top='40'>"));
			Ui.When<convertToWriterDialog>(dialog =>
			{
				// Only the first entry is checked, so "kept" stays a text region.
				Ui.Get<CheckedListBox>(dialog, "checkedListBox1").SetItemChecked(0, true);
				Ui.Get<Button>(dialog, "button2").PerformClick();
			});
			Ui.Context(host, ToolboxTests.Toolbox(host), "Text To Writer Converter");

			var regions = Ui.Regions(host);
			Assert.Equal(new[] { "kept" }, regions.OfType<TextRegion>().Select(r => r.Text));
			WriterRegion writer = regions.OfType<WriterRegion>().Single();
			Assert.Equal(new Point(20, 10), writer.Location);
			using (RichTextBox box = new RichTextBox())
			{
				box.Rtf = writer.Rtf;
				// Trailing newlines are trimmed so only the two lines are compared.
				Assert.Equal("first\nline", box.Text.TrimEnd('\n'));
				box.Select(0, 0);
				Assert.Equal("DejaVu Serif", box.SelectionFont.Name);
				Assert.Equal(14F, box.SelectionFont.Size);
				Assert.Equal(FontStyle.Italic | FontStyle.Underline, box.SelectionFont.Style);
			}
			// All conversions form one undo step.
			Assert.Equal(new[] { "ConvertToWriter" }, host.Worksheet.History);

			host.Worksheet.Save(host.Worksheet.FileName);
			// The Writer region must load again from the saved file.
			Assert.Single(Ui.Regions(new HostForm(host.Worksheet.FileName)).OfType<WriterRegion>());
		}

		[Fact]
		public void ConverterIsHiddenWithoutTheWriterPlugin()
		{
			var host = Ui.Host(ToolboxTests.Sheet);
			// Index 1 is the Writer entry; without it, items 4 and 5 are both hidden.
			PluginsManager.Plugins.RemoveAt(1);
			var items = host.ContextItems(ToolboxTests.Toolbox(host));
			Assert.False(items[4].Visible || items[5].Visible);
			Assert.Equal("Text To Writer Converter", items[5].Text);
		}
	}
}
