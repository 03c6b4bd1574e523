/*
 * Provides a modeless search-and-replace tool over a worksheet's regions. Find walks the regions
 * of the toolbox's parent worksheet, filters them by the active tab's options, and lists each
 * matching text or math region with the region object kept in the row's Tag. Replace reuses those
 * rows: it rebuilds the pattern from the Replace tab, rewrites the selected regions' text or
 * matching terms, records one history step and greys the rows. The three combo boxes keep their
 * recent entries in Settings, updated and saved on each button press. Closing the form clears
 * GlobalEnvironment.IsSearchReplaceFormOpen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SMath.Manager;
using SMath.Controls;
using SMath.Math.TypeHandling;

namespace TextRegionUtilities
{
	/// <summary>
	/// Modeless form that finds text in the worksheet's text and math regions and replaces it in
	/// the regions of the selected results. Each tab keeps its own options in Settings.
	/// </summary>
	public class SearchAndReplace : Form
	{
		/// <summary>
		/// The toolbox region whose parent worksheet is searched and which records the history
		/// steps.
		/// </summary>
		TRURegion toolbox;
		TabControl tabControl1;
		TabPage tabPage1;
		TabPage tabPage2;
		Label label1;
		ComboBox comboBox1;
		Button button1;
		UserControlOptions userControlOptions1;
		Label label2;
		ComboBox comboBox2;
		Label label3;
		ComboBox comboBox3;
		Button button2;
		Button button3;
		UserControlOptions userControlOptions2;
		ListViewEx listViewEx1;
		ColumnHeader columnHeader1;
		ColumnHeader columnHeader2;
		ColumnHeader columnHeader3;
		Button button4;

		public SearchAndReplace(TRURegion TR)
		{
			InitializeComponent();
			this.toolbox = TR;
			// The combo boxes offer the recent entries, newest first.
			if (Settings.Default.SearchTargets != null)
				comboBox1.Items.AddRange(Settings.Default.SearchTargets);
			if (Settings.Default.ReplaceTargets != null)
				comboBox2.Items.AddRange(Settings.Default.ReplaceTargets);
			if (Settings.Default.ReplaceReplacements != null)
				comboBox3.Items.AddRange(Settings.Default.ReplaceReplacements);
		}

		/// <summary>
		/// Puts the box's text first among its entries and returns them for Settings. An empty
		/// text is not kept.
		/// </summary>
		static string[] Remember(ComboBox box)
		{
			// For example, entries ["b", "a"] with text "a" become ["a", "b"]. The text is removed
			// before it is inserted, so it never appears twice, and it is set again afterwards so
			// the box still shows it.
			string text = box.Text;
			if (text.Length > 0)
			{
				box.Items.Remove(text);
				box.Items.Insert(0, text);
				box.Text = text;
			}
			string[] items = new string[box.Items.Count];
			box.Items.CopyTo(items, 0);
			return items;
		}

		/// <summary>
		/// The target as a pattern: escaped unless UseRegEx, and bounded by word breaks when
		/// MatchWholeWord outside regex mode. A pattern that does not parse is reported and gives
		/// null.
		/// </summary>
		static Regex CreateRegex(UserControlOptions options, string target)
		{
			// For example, the target "a.b" outside regex mode becomes a\.b, and with
			// MatchWholeWord it becomes \ba\.b\b. In regex mode MatchWholeWord has no effect.
			string pattern = options.UseRegEx ? target : Regex.Escape(target);
			if (!options.UseRegEx && options.MatchWholeWord)
				pattern = @"\b" + pattern + @"\b";
			try
			{
				return new Regex(pattern, options.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
			}
			catch (ArgumentException ex)
			{
				MessageBox.Show(ex.Message, "Search & Replace", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
		}

		/// <summary>The terms of the math region whose kind is checked and that match.</summary>
		static List<Term> MatchingTerms(MathRegion math, UserControlOptions options, Regex regex)
		{
			// A term counts only when the regex matches its text and the checkbox for its type is
			// on; a term of any type not listed here never matches.
			return math.Input.FindAll(term => regex.IsMatch(term.Text) &&
				((term.Type == TermType.Variable && options.MathVariables)
				 || (term.Type == TermType.Function && options.MathFunctions)
				 || (term.Type == TermType.String && options.MathStrings)
				 || (term.Type == TermType.Number && options.MathNumbers)
				 || (term.Type == TermType.Unit && options.MathUnits)));
		}

		void Find(UserControlOptions options, string target)
		{
			// The list is cleared first, so an empty target or a pattern that fails to parse
			// leaves it empty.
			listViewEx1.Items.Clear();
			Regex regex = target.Length == 0 ? null : CreateRegex(options, target);
			if (regex == null)
				return;

			RegionsEnumerator regions = toolbox.Parent.GetRegionsEnumerator();
			while (regions.MoveNext())
			{
				RegionBase region = regions.Current;
				// Regions that are not evaluable are skipped unless InspectDisabled is set, and
				// regions in a collapsed area are skipped unless InspectCollapsed is set.
				if ((!region.Evaluable && !options.InspectDisabled) || (region.Area != null && region.Area.Collapsed && !options.InspectCollapsed))
					continue;
				string kind = null;
				// A text region matches on its whole text. A math region is checked only when its
				// input is visible or InspectHidden is set, and it matches only when at least one
				// term matches.
				if (region is TextRegion && options.InspectTextRegions && regex.IsMatch((region as TextRegion).Text))
					kind = "text";
				else if (region is MathRegion && options.MathRegions && (region.InputDataVisibility || options.InspectHidden)
				         && MatchingTerms(region as MathRegion, options, regex).Count > 0)
				{
					kind = "math";
					// Hidden input is shown, and a collapsed area expanded, where a match lies.
					region.InputDataVisibility = true;
				}
				if (kind == null)
					continue;
				if (region.Area != null)
					region.Area.Collapsed = false;
				// The row's columns are the region's index in enumeration order, the kind, and
				// either the region's text or its ToString. The Tag keeps the region for Replace.
				ListViewItem item = new ListViewItem(new string[] { regions.CurrentIndex.ToString(), kind, region is TextRegion ? (region as TextRegion).Text : region.ToString() });
				item.Tag = region;
				listViewEx1.Items.Add(item);
			}
			// The toolbox is redrawn after input visibility and collapsed areas may have changed.
			toolbox.Invalidate();
		}

		void Button1Click(object sender, EventArgs e)
		{
			// The target is remembered and saved before the search runs, even when nothing is
			// found.
			Settings.Default.SearchTargets = Remember(comboBox1);
			Settings.Default.Save();
			Find(userControlOptions1, comboBox1.Text);
		}
		void Button2Click(object sender, EventArgs e)
		{
			Settings.Default.ReplaceTargets = Remember(comboBox2);
			Settings.Default.Save();
			Find(userControlOptions2, comboBox2.Text);
		}
		void Button3Click(object sender, EventArgs e)
		{
			// Replace needs a target and a selection. It uses the Replace tab's options as they
			// are now, which may differ from those in effect when Find ran.
			if (comboBox2.Text.Length == 0 || listViewEx1.SelectedItems.Count == 0)
				return;
			Regex regex = CreateRegex(userControlOptions2, comboBox2.Text);
			if (regex == null)
				return;
			Settings.Default.ReplaceTargets = Remember(comboBox2);
			Settings.Default.ReplaceReplacements = Remember(comboBox3);
			Settings.Default.Save();
			// Outside regex mode the replacement is taken as it is written.
			string replacement = userControlOptions2.UseRegEx ? comboBox3.Text : comboBox3.Text.Replace("$", "$$");

			// For example, outside regex mode the replacement "$5" becomes "$$5", which
			// Regex.Replace writes as a literal $5. Each selected row's region is rewritten in
			// place.
			foreach (ListViewItem item in listViewEx1.SelectedItems)
			{
				if (item.Tag is TextRegion)
					(item.Tag as TextRegion).Text = regex.Replace((item.Tag as TextRegion).Text, replacement);
				else
				{
					// The terms are found again with the current pattern, so only terms that still
					// match are changed; the region's PrePainter is called afterwards.
					foreach (Term term in MatchingTerms(item.Tag as MathRegion, userControlOptions2, regex))
						term.Text = regex.Replace(term.Text, replacement);
					(item.Tag as MathRegion).PrePainter();
				}
				(item.Tag as RegionBase).Invalidate();
			}
			// One history step covers every row replaced in this click.
			toolbox.CreateHistoryStep("Replace");
			// Replaced rows are greyed, so they can't be replaced twice.
			listViewEx1.DisableSelectedItems();
		}
		void Button4Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The open flag is cleared however the form is closed.
			GlobalEnvironment.IsSearchReplaceFormOpen = false;
			base.OnFormClosed(e);
		}

		void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.tabPage2 = new TabPage();
			this.label1 = new Label();
			this.comboBox1 = new ComboBox();
			this.button1 = new Button();
			this.userControlOptions1 = new UserControlOptions(OptionsType.Search);
			this.label2 = new Label();
			this.comboBox2 = new ComboBox();
			this.label3 = new Label();
			this.comboBox3 = new ComboBox();
			this.button2 = new Button();
			this.button3 = new Button();
			this.userControlOptions2 = new UserControlOptions(OptionsType.Replace);
			this.listViewEx1 = new ListViewEx();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.button4 = new Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// tabControl1
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new Point(4, 4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(484, 228);
			this.tabControl1.TabIndex = 0;
			// tabPage1
			this.tabPage1.BackColor = SystemColors.Window;
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.comboBox1);
			this.tabPage1.Controls.Add(this.button1);
			this.tabPage1.Controls.Add(this.userControlOptions1);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new Size(476, 202);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Search";
			// label1
			this.label1.Location = new Point(6, 10);
			this.label1.Name = "label1";
			this.label1.Size = new Size(100, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Find what";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// comboBox1
			this.comboBox1.Location = new Point(110, 10);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new Size(270, 21);
			this.comboBox1.TabIndex = 1;
			// button1
			this.button1.Location = new Point(390, 9);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Find";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += this.Button1Click;
			// userControlOptions1
			this.userControlOptions1.Location = new Point(6, 40);
			this.userControlOptions1.Name = "userControlOptions1";
			this.userControlOptions1.TabIndex = 3;
			// tabPage2
			this.tabPage2.BackColor = SystemColors.Window;
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.comboBox2);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.comboBox3);
			this.tabPage2.Controls.Add(this.button2);
			this.tabPage2.Controls.Add(this.button3);
			this.tabPage2.Controls.Add(this.userControlOptions2);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new Size(476, 202);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Replace";
			// label2
			this.label2.Location = new Point(6, 10);
			this.label2.Name = "label2";
			this.label2.Size = new Size(100, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Find what";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			// comboBox2
			this.comboBox2.Location = new Point(110, 10);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new Size(270, 21);
			this.comboBox2.TabIndex = 1;
			// label3
			this.label3.Location = new Point(6, 38);
			this.label3.Name = "label3";
			this.label3.Size = new Size(100, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "Replace with";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			// comboBox3
			this.comboBox3.Location = new Point(110, 38);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new Size(270, 21);
			this.comboBox3.TabIndex = 2;
			// button2
			this.button2.Location = new Point(390, 9);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "Find";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += this.Button2Click;
			// button3
			this.button3.Location = new Point(390, 37);
			this.button3.Name = "button3";
			this.button3.Size = new Size(75, 23);
			this.button3.TabIndex = 4;
			this.button3.Text = "Replace";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += this.Button3Click;
			// userControlOptions2
			this.userControlOptions2.Location = new Point(6, 66);
			this.userControlOptions2.Name = "userControlOptions2";
			this.userControlOptions2.TabIndex = 5;
			// listViewEx1
			this.listViewEx1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
			this.listViewEx1.FullRowSelect = true;
			this.listViewEx1.Location = new Point(8, 236);
			this.listViewEx1.Name = "listViewEx1";
			this.listViewEx1.Size = new Size(476, 150);
			this.listViewEx1.TabIndex = 1;
			this.listViewEx1.View = View.Details;
			// columnHeader1
			this.columnHeader1.Text = "Region";
			this.columnHeader1.Width = 60;
			// columnHeader2
			this.columnHeader2.Text = "Kind";
			this.columnHeader2.Width = 60;
			// columnHeader3
			this.columnHeader3.Text = "Text";
			this.columnHeader3.Width = 340;
			// button4
			this.button4.DialogResult = DialogResult.Cancel;
			this.button4.Location = new Point(409, 392);
			this.button4.Name = "button4";
			this.button4.Size = new Size(75, 23);
			this.button4.TabIndex = 2;
			this.button4.Text = "Close";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += this.Button4Click;
			// form
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button4;
			this.ClientSize = new Size(492, 422);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.listViewEx1);
			this.Controls.Add(this.button4);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchAndReplace";
			this.Text = "Search & Replace";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
