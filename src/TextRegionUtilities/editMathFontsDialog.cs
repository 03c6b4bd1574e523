/*
 * Lists the toolbox's math-region snapshot with checkboxes and applies one chosen font to the
 * checked regions. The list binds to MathRegions with ID as the value. Apply maps the checked IDs
 * back to worksheet regions by enumerator index, so it depends on the snapshot still matching the
 * worksheet order. The font button only changes the pending font, and nothing on the sheet changes
 * until Apply.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SMath.Manager;
using SMath.Controls;
using SMath.Math;
using SMath.Math.TypeHandling;

namespace TextRegionUtilities
{
	public class editMathFontsDialog : Form
	{
		TRURegion toolbox;
		System.ComponentModel.IContainer components;
		CheckBox checkBox1;
		Label label1;
		CheckedListBox checkedListBox1;
		Button button4;
		Button button2;
		Label label4;
		Button button3;
		Button button1;
		Panel pnlOptions;
		System.Drawing.Font mathFont;
		
		public editMathFontsDialog(TRURegion TR)
		{
			InitializeComponent();
			this.toolbox = TR;
			this.checkedListBox1.DataSource = new BindingSource(TR.MathRegions, null);
			this.checkedListBox1.DisplayMember = "Text";
			this.checkedListBox1.ValueMember = "ID";
			// The pending font starts as a copy of the toolbox's own font.
			this.mathFont = new System.Drawing.Font(TR.Font.Name, TR.Font.Size, TR.Font.Style);
		}
		
		void PnlOptionsPaint(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(Color.FromArgb(255, 223, 223, 223)))
				e.Graphics.DrawLine(pen, 0, this.pnlOptions.Height - 1, this.pnlOptions.Width, this.pnlOptions.Height - 1);
			base.OnPaint(e);
		}
		void Button2Click(object sender, EventArgs e)
		{
			List<int> IDs = new List<int>();
			// Checked items are the bound MathRegionInfo objects themselves.
			foreach (TRURegion.MathRegionInfo info in checkedListBox1.CheckedItems)
			{
				IDs.Add(info.ID);
			}

			RegionsEnumerator regions = toolbox.Parent.GetRegionsEnumerator();
			while (regions.MoveNext())
			{
				// Each matched region gets the font, then PrePainter and Invalidate so it redraws.
				// Apply may be pressed several times while the dialog stays open.
				if (regions.Current is MathRegion && IDs.Contains(regions.CurrentIndex))
				{
					(regions.Current as MathRegion).Font = new SMath.Drawing.FontInfo(mathFont.Name, mathFont.Size, mathFont.Style);
					(regions.Current as MathRegion).PrePainter();
					(regions.Current as MathRegion).Invalidate();
				}
			}
			// CreateHistoryStep is called once per Apply, after all regions are changed.
			toolbox.CreateHistoryStep("MathFonts");

			
		}
		void Button4Click(object sender, EventArgs e)
		{
			// Cancel keeps the previous pending font.
			FontDialog font = new FontDialog();
			font.FontMustExist = true;
			font.Font = this.mathFont;
			if(font.ShowDialog() == DialogResult.OK)
			{
				mathFont = font.Font;
			}
			font.Dispose();
		}
		/// <summary>
		/// Sets every item to the box's state; Apply is enabled only while at least one item is
		/// checked.
		/// </summary>
		void CheckBox1CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < checkedListBox1.Items.Count; i++)
			{
				checkedListBox1.SetItemChecked(i,checkBox1.Checked);
			}
			button2.Enabled = checkedListBox1.CheckedIndices.Count > 0;
		}
		/// <summary>
		/// Re-checks the Apply state whenever the selection changes.
		/// </summary>
		void CheckedListBox1SelectedIndexChanged(object sender, EventArgs e)
		{
			button2.Enabled = checkedListBox1.CheckedIndices.Count > 0;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The OK button is hidden and disabled, Apply starts disabled, and Cancel is the form's
		/// cancel button that closes the dialog.
		/// </summary>
		void InitializeComponent()
		{
			this.pnlOptions = new Panel();
			this.checkBox1 = new CheckBox();
			this.checkedListBox1 = new CheckedListBox();
			this.button4 = new Button();
			this.label1 = new Label();
			this.label4 = new Label();
			this.button1 = new Button();
			this.button3 = new Button();
			this.button2 = new Button();
			this.pnlOptions.SuspendLayout();
			this.SuspendLayout();
			// pnlOptions
			this.pnlOptions.BackColor = SystemColors.Window;
			this.pnlOptions.Controls.Add(this.checkBox1);
			this.pnlOptions.Controls.Add(this.checkedListBox1);
			this.pnlOptions.Controls.Add(this.button4);
			this.pnlOptions.Controls.Add(this.label1);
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
			this.checkedListBox1.SelectedIndexChanged += this.CheckedListBox1SelectedIndexChanged;
			// button4
			this.button4.FlatStyle = FlatStyle.System;
			this.button4.Font = new System.Drawing.Font("Times New Roman", 12F);
			this.button4.Location = new Point(112, 104);
			this.button4.Name = "button4";
			this.button4.Size = new Size(44, 26);
			this.button4.TabIndex = 105;
			this.button4.Text = "Aa";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += this.Button4Click;
			// label1
			this.label1.Location = new Point(8, 108);
			this.label1.Name = "label1";
			this.label1.Size = new Size(100, 20);
			this.label1.TabIndex = 104;
			this.label1.Text = "Font";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// label4
			this.label4.Location = new Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new Size(100, 20);
			this.label4.TabIndex = 0;
			this.label4.Text = "Regions";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// button1
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Enabled = false;
			this.button1.Location = new Point(160, 140);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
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
			this.button2.Text = "Apply";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += this.Button2Click;
			// form
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button3;
			this.ClientSize = new Size(391, 168);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.pnlOptions);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "editFontsDialog";
			this.Text = "edit fonts";
			this.pnlOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
