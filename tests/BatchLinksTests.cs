/*
 * Tests the batch-links command on a folder of worksheets and other files next to a saved
 * worksheet. RunBatch queues both dialog handlers before running the context item, since the
 * command blocks in a modal loop where only those timers can act.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ExampleHost;
using SMath.Controls;
using Xunit;

namespace TextRegionUtilities.Tests
{
	public class BatchLinksTests
	{
		/// <summary>
		/// Title "Title A" with an empty description, so the title and description labels differ
		/// for a.sm.
		/// </summary>
		const string Titled = @"<regions><settings><metadata lang='eng'><title>Title A</title><description></description></metadata></settings></regions>";

		/// <summary>Scans the worksheet's folder, checks the nodes that fit and confirms.</summary>
		static List<TextRegion> RunBatch(int textTypeIndex, System.Func<TreeNode, bool> check)
		{
			var host = Ui.Host(ToolboxTests.Sheet);
			string folder = Path.GetDirectoryName(host.Worksheet.FileName);
			// Besides worksheets, the folder holds a text file and an empty folder, and neither of
			// them yields a region.
			File.WriteAllText(Path.Combine(folder, "a.sm"), Titled);
			File.WriteAllText(Path.Combine(folder, "b.smz"), "not xml");
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
			Directory.CreateDirectory(Path.Combine(folder, "empty"));
			Directory.CreateDirectory(Path.Combine(folder, "sub"));
			File.WriteAllText(Path.Combine(folder, "sub", "c.sm"), "<regions />");
			TRURegion toolbox = ToolboxTests.Toolbox(host);
			int before = Ui.Regions(host).Count;

			Ui.When<batchHyperlinksDialog>(dialog =>
			{
				Ui.AnswerMessageBox(DialogResult.Yes);
				Ui.Get<Button>(dialog, "button102").PerformClick();
			});
			// Waits for a filled tree, not just the dialog, so checking starts only once nodes
			// exist.
			Ui.When(form => form is batchHyperlinksDialog && Ui.Get<TreeView>(form, "treeView101").Nodes.Count > 0, dialog =>
			{
				// A stack walk gives check every node, folders and the root included.
				var nodes = new Stack<TreeNode>(Ui.Get<TreeView>(dialog, "treeView101").Nodes.Cast<TreeNode>());
				while (nodes.Count > 0)
				{
					TreeNode node = nodes.Pop();
					node.Checked = check(node);
					foreach (TreeNode child in node.Nodes)
						nodes.Push(child);
				}
				Ui.Get<ComboBox>(dialog, "comboBox101").SelectedIndex = textTypeIndex;
				Ui.Get<Button>(dialog, "button1").PerformClick();
			});
			Ui.Context(host, toolbox, "add links (batch)");
			return Ui.Regions(host).Skip(before).Cast<TextRegion>().ToList();
		}

		[Fact]
		public void BatchLinksWalkTheTreeAndLabelByTitle()
		{
			string folderName = null;
			// Label type 1 is the title; the first top-level node gives the folder label
			// "../name", which has an empty link.
			var added = RunBatch(1, node => { folderName = folderName ?? node.TreeView.Nodes[0].Text; return true; });

			Assert.Equal(new[] { "../" + folderName, "Title A", "b.smz", "sheet.sm", "sub", "c.sm" }, added.Select(r => r.Text));
			Assert.Equal(new[] { "", "a.sm", "b.smz", "sheet.sm", "", "sub/c.sm" }, added.Select(r => r.Link));
			Assert.True(added.Zip(added.Skip(1), (a, b) => a.Location.Y < b.Location.Y).All(down => down));
		}

		[Fact]
		public void BatchLinksLabelByFileNameOrEmptyDescriptionAndSkipUncheckedFolders()
		{
			// Folders with children stay unchecked, yet c.sm is still added: an unchecked folder
			// drops only its own label.
			var byName = RunBatch(0, node => node.Text != "sub" && node.Nodes.Count == 0);
			Assert.Equal(new[] { "a.sm", "b.smz", "sheet.sm", "c.sm" }, byName.Select(r => r.Text));

			// With an empty description, a.sm is labelled by its file name.
			var byDescription = RunBatch(2, node => node.Text == "a.sm");
			Assert.Equal(new[] { "a.sm" }, byDescription.Select(r => r.Text));
			Assert.Equal("a.sm", byDescription[0].Link);
		}

		[Fact]
		public void BatchLinksAreDisabledWhileTheWorksheetIsUnsaved()
		{
			var host = new HostForm(null);
			host.Run(Ui.Insert(host, "insert a toolbox"));
			Assert.False(Ui.Item(host.ContextItems(ToolboxTests.Toolbox(host)), "add links (batch)").Enabled);
		}
	}
}
