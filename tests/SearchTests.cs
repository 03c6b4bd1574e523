/*
 * Tests the search-and-replace form on a sheet built to cover each option. In worksheet order, its
 * regions are 0 text, 1 variable with a unit, 2 string, 3 disabled, 4 hidden, 5 collapsed area, 6
 * text inside that area and 7 toolbox; Find returns these numbers. The form stays open after the
 * command returns, so the tests drive it directly and queue handlers only for message boxes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ExampleHost;
using SMath.Controls;
using Xunit;

namespace TextRegionUtilities.Tests
{
	public class SearchTests
	{
		const string Sheet = @"<regions>
  <region left='20' top='10'><text>Beam length</text></region>
  <region left='20' top='40'><math>length:=12.5*'m</math></region>
  <region left='20' top='70'><math>label:=""beam length""</math></region>
  <region left='20' top='100' disabled='true'><math>area:=length*width</math></region>
  <region left='20' top='130' hidden='true'><math>f(length):=length+1</math></region>
  <area left='20' top='160' collapsed='true'>
    <region left='20' top='180'><text>length inside</text></region>
  </area>
  <region left='20' top='210'><tru /></region>
</regions>";

		static SearchAndReplace Open(HostForm host)
		{
			Ui.Context(host, ToolboxTests.Toolbox(host), "Search && Replace");
			return Application.OpenForms.OfType<SearchAndReplace>().Single();
		}

		/// <summary>Checks the named options of a tab's panel and clears the others.</summary>
		static void Options(SearchAndReplace form, string panel, string on)
		{
			// Check boxes are named "checkBox" plus an option, so each is ticked exactly when its
			// option is listed.
			Control options = Ui.Get<UserControlOptions>(form, panel);
			foreach (CheckBox box in options.Controls.OfType<CheckBox>())
				box.Checked = on.Split(' ').Contains(box.Name.Substring("checkBox".Length));
			Ui.Get<RadioButton>(options, on.Contains("RegEx") ? "radioButtonRegEx" : "radioButtonNormalSearch").Checked = true;
		}

		static int[] Find(SearchAndReplace form, string options, string target)
		{
			Options(form, "userControlOptions1", options);
			Ui.Get<ComboBox>(form, "comboBox1").Text = target;
			Ui.Get<Button>(form, "button1").PerformClick();
			return Ui.Get<ListViewEx>(form, "listViewEx1").Items.Cast<ListViewItem>().Select(item => int.Parse(item.Text)).ToArray();
		}

		[Fact]
		public void SearchFormFindsListsAndFreesItsMenuItemWhenClosed()
		{
			var host = Ui.Host(Sheet);
			SearchAndReplace form = Open(host);
			// The menu item is disabled while the form is open and enabled again once it closes.
			Assert.False(Ui.Item(host.ContextItems(ToolboxTests.Toolbox(host)), "Search && Replace").Enabled);

			// Without Collapsed and HiddenData, regions 4 and 6 are missed; region 3 is found only
			// because Disabled is set.
			Assert.Equal(new[] { 0, 1, 2, 3 }, Find(form, "TextRegions Disabled MathVariables MathFunctions MathStrings", "length"));
			Assert.Equal("length", Ui.Get<ComboBox>(form, "comboBox1").Items[0]);

			form.Close();
			Assert.True(Ui.Item(host.ContextItems(ToolboxTests.Toolbox(host)), "Search && Replace").Enabled);
			form = Open(host);
			// The searched term remains first in the history after the form is reopened.
			Assert.Equal("length", Ui.Get<ComboBox>(form, "comboBox1").Items[0]);
			form.Close();
		}

		[Fact]
		public void SearchOptionsChooseRegionsAndTermKinds()
		{
			var host = Ui.Host(Sheet);
			SearchAndReplace form = Open(host);
			var regions = Ui.Regions(host);

			// With Collapsed and HiddenData set, regions 4 and 6 are found; the search also
			// expands the area and shows region 4.
			Assert.Equal(new[] { 0, 1, 2, 4, 6 }, Find(form, "TextRegions Collapsed HiddenData MathVariables MathStrings", "length"));
			Assert.False(((Area)regions[5]).Collapsed);
			Assert.True(regions[4].InputDataVisibility);
			// Later searches see the sheet as this search left it.
			Assert.Equal(new[] { 2 }, Find(form, "MathStrings", "length"));
			Assert.Equal(new[] { 4 }, Find(form, "MathFunctions", "f"));
			Assert.Equal(new[] { 1 }, Find(form, "MathNumbers MathUnits MathVariables", "m"));
			Assert.Equal(new[] { 1, 3, 4 }, Find(form, "Disabled MathVariables", "length"));
			Assert.Empty(Find(form, "TextRegions MathVariables", ""));
			form.Close();
		}

		[Fact]
		public void SearchMatchingHonoursCaseWholeWordAndRegEx()
		{
			var host = Ui.Host(Sheet);
			SearchAndReplace form = Open(host);

			// Matching ignores case by default; MatchCase leaves only the lowercase "beam".
			Assert.Equal(new[] { 0, 2 }, Find(form, "TextRegions MathStrings", "beam"));
			Assert.Equal(new[] { 2 }, Find(form, "TextRegions MathStrings MatchCase", "beam"));
			// Whole word rejects "len" inside "length", while the pattern len.th matches the whole
			// word.
			Assert.Empty(Find(form, "TextRegions MathStrings MatchWholeWord", "len"));
			Assert.Equal(new[] { 0, 2 }, Find(form, "TextRegions MathStrings RegEx MatchWholeWord", "len.th"));

			// The invalid pattern "(len" opens a message box, which is answered OK, and finds
			// nothing.
			Ui.AnswerMessageBox(DialogResult.OK);
			Assert.Empty(Find(form, "TextRegions RegEx", "(len"));
			form.Close();
		}

		[Fact]
		public void ReplaceChangesOnlySelectedMatchesOnceAndColumnsSort()
		{
			var host = Ui.Host(Sheet);
			SearchAndReplace form = Open(host);
			Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;
			Options(form, "userControlOptions2", "TextRegions MathVariables MathStrings");
			Ui.Get<ComboBox>(form, "comboBox2").Text = "length";
			Ui.Get<ComboBox>(form, "comboBox3").Text = "$pan";
			Ui.Get<Button>(form, "button2").PerformClick();
			var list = Ui.Get<ListViewEx>(form, "listViewEx1");
			// Only two of the three matches are selected, so region 2 keeps its string.
			list.Items[0].Selected = true;
			list.Items[1].Selected = true;
			Ui.Get<Button>(form, "button3").PerformClick();

			var regions = Ui.Regions(host);
			// $pan is inserted literally under normal search.
			Assert.Equal("Beam $pan", ((TextRegion)regions[0]).Text);
			Assert.Equal("$pan:=12.5*'m", regions[1].ToString());
			Assert.Equal("label:=\"beam length\"", regions[2].ToString());
			Assert.Equal(new[] { "Replace" }, host.Worksheet.History);
			// Replaced rows turn gray and can't be selected again.
			Assert.Equal(new[] { Color.Gray, Color.Gray }, new[] { list.Items[0].ForeColor, list.Items[1].ForeColor });
			list.Items[0].Selected = true;
			Assert.Empty(list.SelectedItems);

			// OnColumnClick is protected, so reflection raises the header click; two clicks on
			// column 0 sort it descending and mark the header with a down triangle.
			MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
			click.Invoke(list, new object[] { new ColumnClickEventArgs(0) });
			click.Invoke(list, new object[] { new ColumnClickEventArgs(0) });
			Assert.Equal(new[] { "2", "1", "0" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
			Assert.EndsWith("\u25BC", list.Columns[0].Text);
			form.Close();
		}
	}
}
