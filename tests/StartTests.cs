/*
 * Tests the start-up check for the Writer plug-in, relative path building and the command that
 * adds text in a picked font. Plugins[1] is taken as the Writer entry, and CheckWRA is rerun after
 * each change to it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ExampleHost;
using SMath.Controls;
using SMath.Manager;
using Xunit;

namespace TextRegionUtilities.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartFindsTheWriterPluginOnlyWhenInstalledEnabledAndNewer()
		{
			// Creating a host loads the plug-ins and finds Writer available.
			new HostForm(null);
			Assert.True(GlobalEnvironment.WriterRegionIsAvailable);

			PluginInfo writer = PluginsManager.Plugins[1];
			writer.Enabled = false;
			GlobalEnvironment.CheckWRA();
			Assert.False(GlobalEnvironment.WriterRegionIsAvailable);

			// The entry is enabled, but this version is still rejected.
			PluginsManager.Plugins[1] = new PluginInfo(writer.Id, writer.Plugin, new Version(0, 3, 5800), true);
			GlobalEnvironment.CheckWRA();
			Assert.False(GlobalEnvironment.WriterRegionIsAvailable);

			PluginsManager.Plugins.RemoveAt(1);
			GlobalEnvironment.CheckWRA();
			Assert.False(GlobalEnvironment.WriterRegionIsAvailable);
		}

		[Fact]
		public void CreateRelativePathCases()
		{
			string root = Path.Combine(Path.GetTempPath(), "a", "b.sm");
			string sub = Path.Combine(Path.GetTempPath(), "a", "c", "d.sm");
			Assert.Equal(Path.Combine("c", "d.sm"), GlobalEnvironment.CreateRelativePath(root, sub));
			Assert.Equal("b.sm", GlobalEnvironment.CreateRelativePath(root, root));
			// An empty base returns the target as given, a URL comes back unchanged and an empty
			// target throws.
			Assert.Equal(sub, GlobalEnvironment.CreateRelativePath("", sub));
			Assert.Equal("http://x/y.sm", GlobalEnvironment.CreateRelativePath(root, "http://x/y.sm"));
			Assert.Throws<ArgumentNullException>(() => GlobalEnvironment.CreateRelativePath(root, ""));
		}

		[Fact]
		public void AddRegionTakesPickedFontRoundedOrKeepsItsOwnWhenCancelled()
		{
			var host = Ui.Host(null);
			var item = Ui.Insert(host, "add a new text choosing font");
			// The 11.7 size is stored rounded to 12; the second, cancelled run keeps height 10.
			Ui.PickFont(new Font("DejaVu Serif", 11.7F, FontStyle.Bold | FontStyle.Italic));
			host.Run(item);
			// Each handler answers one dialog, so one is queued per run.
			Ui.PickFont(null);
			host.Run(item);

			var regions = host.Worksheet.GetRegionsEnumerator();
			regions.MoveNext();
			var picked = (TextRegion)regions.Current;
			Assert.Equal("DejaVu Serif", picked.FontName);
			Assert.Equal(12F, picked.FontHeight);
			Assert.True(picked.Bold && picked.Italic && !picked.Underline);
			regions.MoveNext();
			Assert.Equal(10F, ((TextRegion)regions.Current).FontHeight);
		}
	}
}
