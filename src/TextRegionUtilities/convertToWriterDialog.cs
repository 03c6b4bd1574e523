/*
 * Converts the checked text regions of the toolbox's worksheet into Writer regions. The checked
 * list binds to TRURegion.TextRegions. Convert maps the checked entries' IDs back to regions by
 * their index in the worksheet's enumeration and builds each Writer region's RTF through a hidden
 * RichTextBox. It then deletes the old regions, creates the new ones and records one history step.
 * The check-all box and the ItemCheck handler keep Convert enabled only while something is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SMath.Manager;
using SMath.Controls;
using Writer;

namespace TextRegionUtilities
{
	/// <summary>
	/// Dialog that replaces every text region checked in the list by a Writer region at the same
	/// location, holding the same text in the same font. The list is filled from the toolbox's
	/// TextRegions as captured at its last evaluation.
	/// </summary>
	public class convertToWriterDialog : Form
	{
		TRURegion toolbox;
		CheckBox checkBox1;
		CheckedListBox checkedListBox1;
		Button button2;
		Label label4;
		Button button3;
		Panel pnlOptions;

		public convertToWriterDialog(TRURegion TR)
		{
			InitializeComponent();
			this.toolbox = TR;
			// Rows show each entry's Text, and their value is its ID.
			this.checkedListBox1.DataSource = new BindingSource(TR.TextRegions, null);
			this.checkedListBox1.DisplayMember = "Text";
			this.checkedListBox1.ValueMember = "ID";
		}

		void PnlOptionsPaint(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(Color.FromArgb(255, 223, 223, 223)))
				e.Graphics.DrawLine(pen, 0, this.pnlOptions.Height - 1, this.pnlOptions.Width, this.pnlOptions.Height - 1);
			base.OnPaint(e);
		}
		void Button2Click(object sender, EventArgs e)
		{
			// Each ID is later compared with CurrentIndex, the region's position in the
			// worksheet's enumeration.
			List<int> IDs = new List<int>();
			foreach (TRURegion.TextRegionInfo info in checkedListBox1.CheckedItems)
			{
				IDs.Add(info.ID);
			}

			List<RegionBase> oldRegions = new List<RegionBase>();
			List<RegionBase> newRegions = new List<RegionBase>();
			RegionsEnumerator regions = toolbox.Parent.GetRegionsEnumerator();
			while (regions.MoveNext())
			{
				if (regions.Current is TextRegion && IDs.Contains(regions.CurrentIndex))
				{
					TextRegion text = (TextRegion)regions.Current;
					WriterRegion writer = new WriterRegion(toolbox.Profile);
					writer.Location = text.Location;
					// The text and its font are read from the region itself, not from the list,
					// whose texts have their line breaks replaced.
					FontStyle style = (text.Bold ? FontStyle.Bold : 0) | (text.Italic ? FontStyle.Italic : 0) | (text.Underline ? FontStyle.Underline : 0);
					using (System.Drawing.Font font = new System.Drawing.Font(text.FontName, text.FontHeight, style))
					using (RichTextBox rtf = new RichTextBox())
					{
						rtf.Text = text.Text;
						rtf.SelectAll();
						rtf.SelectionFont = font;
						// The RichTextBox serializes the whole text, with the font applied to all
						// of it, into the RTF the Writer region stores.
						writer.Rtf = rtf.Rtf;
					}
					oldRegions.Add(text);
					newRegions.Add(writer);
				}
			}
			// Regions are deleted only after the enumeration has finished. The old regions are
			// removed before the new ones are created at the same locations.
			toolbox.Parent.DeleteRegions(oldRegions.ToArray());
			toolbox.Parent.CreateRegions(newRegions.ToArray(), false, LocationCorrectionMode.VerticalTop);
			// One history step for the whole conversion.
			toolbox.CreateHistoryStep("ConvertToWriter");
			// Setting DialogResult closes the modal dialog with OK.
			this.DialogResult = DialogResult.OK;
		}
		void CheckBox1CheckedChanged(object sender, EventArgs e)
		{
			// Each SetItemChecked call raises ItemCheck, which keeps Convert's enabled state in
			// step.
			for (int i = 0; i < checkedListBox1.Items.Count; i++)
			{
				checkedListBox1.SetItemChecked(i, checkBox1.Checked);
			}
		}
		/// <summary>
		/// For example, with one item checked and that item being unchecked, 1 + 0 - 1 = 0, so
		/// Convert is disabled.
		/// </summary>
		void CheckedListBox1ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Convert stays disabled while nothing is checked. ItemCheck comes before the check
			// changes, so the new value is counted by hand.
			button2.Enabled = checkedListBox1.CheckedIndices.Count + (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0) > 0;
		}

		void InitializeComponent()
		{
			this.pnlOptions = new Panel();
			this.checkBox1 = new CheckBox();
			this.checkedListBox1 = new CheckedListBox();
			this.label4 = new Label();
			this.button3 = new Button();
			this.button2 = new Button();
			this.pnlOptions.SuspendLayout();
			this.SuspendLayout();
			// pnlOptions
			this.pnlOptions.BackColor = SystemColors.Window;
			this.pnlOptions.Controls.Add(this.checkBox1);
			this.pnlOptions.Controls.Add(this.checkedListBox1);
			this.pnlOptions.Controls.Add(this.label4);
			this.pnlOptions.Dock = DockStyle.Top;
			this.pnlOptions.Location = new Point(0, 0);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new Size(391, 136);
			this.pnlOptions.TabIndex = 0;
			this.pnlOptions.Paint += this.PnlOptionsPaint;
			// checkBox1
			this.checkBox1.CheckAlign = ContentAlignment.MiddleRight;
			this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
			this.checkBox1.Location = new Point(242, 104);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new Size(140, 20);
			this.checkBox1.TabIndex = 109;
			this.checkBox1.Text = "check all";
			this.checkBox1.TextAlign = ContentAlignment.MiddleRight;
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += this.CheckBox1CheckedChanged;
			// checkedListBox1
			this.checkedListBox1.BorderStyle = BorderStyle.FixedSingle;
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Location = new Point(112, 8);
			this.checkedListBox1.Name = "checkedListBox1";
			this.checkedListBox1.Size = new Size(272, 92);
			this.checkedListBox1.TabIndex = 101;
			this.checkedListBox1.ItemCheck += this.CheckedListBox1ItemCheck;
			// label4
			this.label4.Location = new Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new Size(100, 20);
			this.label4.TabIndex = 0;
			this.label4.Text = "Text regions";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// button3
			this.button3.DialogResult = DialogResult.Cancel;
			this.button3.Location = new Point(312, 140);
			this.button3.Name = "button3";
			this.button3.Size = new Size(75, 23);
			this.button3.TabIndex = 3;
			this.button3.Text = "Cancel";
			this.button3.UseVisualStyleBackColor = true;
			// button2
			this.button2.Enabled = false;
			this.button2.Location = new Point(236, 140);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Convert";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += this.Button2Click;
			// form
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button3;
			this.ClientSize = new Size(391, 168);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.pnlOptions);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "convertToWriterDialog";
			this.Text = "Text To Writer Converter";
			this.pnlOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
