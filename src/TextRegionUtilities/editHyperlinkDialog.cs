/*
 * Edits the link of one text region. The list binds to TRURegion.TextRegions and shows each
 * entry's text plus its link; selecting an entry copies its link into the text box and enables
 * Apply. Apply writes the box's text to the region whose enumeration index equals the entry's ID,
 * updates the bound entry so the list shows the new link, and records a history step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SMath.Manager;
using SMath.Controls;

namespace TextRegionUtilities
{
	/// <summary>
	/// Dialog that sets the link of the text region selected in the list. The list is filled from
	/// the toolbox's TextRegions as captured at its last evaluation.
	/// </summary>
	public class editHyperlinkDialog : Form
	{
		TRURegion toolbox;
		Label label4;
		ListBox listBox1;
		Label label1;
		TextBox textBox1;
		Button button4;
		Button button2;
		Button button3;
		Panel pnlOptions;

		public editHyperlinkDialog(TRURegion TR)
		{
			InitializeComponent();
			this.toolbox = TR;
			// Each row shows the region's text and its current link; "ID" is the region's index
			// in the worksheet's region order.
			this.listBox1.DataSource = new BindingSource(TR.TextRegions, null);
			this.listBox1.ValueMember = "ID";
			// Binding selects the first row. Resetting the index to -1 starts with no selection,
			// so Apply stays disabled until an entry is picked.
			this.listBox1.SelectedIndex = -1;
		}

		void PnlOptionsPaint(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(Color.FromArgb(255, 223, 223, 223)))
				e.Graphics.DrawLine(pen, 0, this.pnlOptions.Height - 1, this.pnlOptions.Width, this.pnlOptions.Height - 1);
			base.OnPaint(e);
		}
		void ListBox1Format(object sender, ListControlConvertEventArgs e)
		{
			TRURegion.TextRegionInfo info = (TRURegion.TextRegionInfo)e.ListItem;
			// For example, the text "Intro" with the link "a.sm" shows as "Intro  →  a.sm"; with
			// no link only "Intro" is shown.
			e.Value = String.IsNullOrEmpty(info.Link) ? info.Text : info.Text + "  →  " + info.Link;
		}
		void ListBox1SelectedIndexChanged(object sender, EventArgs e)
		{
			TRURegion.TextRegionInfo info = listBox1.SelectedItem as TRURegion.TextRegionInfo;
			textBox1.Text = info == null ? String.Empty : info.Link;
			// Apply stays disabled while nothing is selected.
			button2.Enabled = info != null;
		}
		void Button4Click(object sender, EventArgs e)
		{
			OpenFileDialog file = new OpenFileDialog();
			file.Filter = "Worksheets (*.sm, *.smz)|*.sm;*.smz";
			if (file.ShowDialog() == DialogResult.OK)
			{
				// The link is kept relative to the worksheet that holds the toolbox.
				textBox1.Text = GlobalEnvironment.CreateRelativePath(toolbox.FilePath, file.FileName);
			}
		}
		void Button2Click(object sender, EventArgs e)
		{
			// Apply is enabled only while an entry is selected, so the cast has an entry to work
			// on.
			TRURegion.TextRegionInfo info = (TRURegion.TextRegionInfo)listBox1.SelectedItem;
			RegionsEnumerator regions = toolbox.Parent.GetRegionsEnumerator();
			while (regions.MoveNext())
			{
				// The ID is matched against CurrentIndex, as in editMathFontsDialog. An empty
				// text box removes the link.
				if (regions.Current is TextRegion && regions.CurrentIndex == info.ID)
				{
					(regions.Current as TextRegion).Link = textBox1.Text;
					(regions.Current as TextRegion).Invalidate();
				}
			}
			// The bound entry is updated as well, and ResetCurrentItem makes the list format that
			// row again so it shows the new link.
			info.Link = textBox1.Text;
			((BindingSource)listBox1.DataSource).ResetCurrentItem();
			toolbox.CreateHistoryStep("Links");
		}

		void InitializeComponent()
		{
			this.pnlOptions = new Panel();
			this.label4 = new Label();
			this.listBox1 = new ListBox();
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.button4 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.pnlOptions.SuspendLayout();
			this.SuspendLayout();
			// pnlOptions
			this.pnlOptions.BackColor = SystemColors.Window;
			this.pnlOptions.Controls.Add(this.label4);
			this.pnlOptions.Controls.Add(this.listBox1);
			this.pnlOptions.Controls.Add(this.label1);
			this.pnlOptions.Controls.Add(this.textBox1);
			this.pnlOptions.Controls.Add(this.button4);
			this.pnlOptions.Dock = DockStyle.Top;
			this.pnlOptions.Location = new Point(0, 0);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new Size(391, 136);
			this.pnlOptions.TabIndex = 0;
			this.pnlOptions.Paint += this.PnlOptionsPaint;
			// label4
			this.label4.Location = new Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new Size(100, 20);
			this.label4.TabIndex = 0;
			this.label4.Text = "Regions";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// listBox1
			this.listBox1.BorderStyle = BorderStyle.FixedSingle;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new Point(112, 8);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new Size(272, 92);
			this.listBox1.TabIndex = 101;
			this.listBox1.Format += this.ListBox1Format;
			this.listBox1.SelectedIndexChanged += this.ListBox1SelectedIndexChanged;
			// label1
			this.label1.Location = new Point(8, 106);
			this.label1.Name = "label1";
			this.label1.Size = new Size(100, 20);
			this.label1.TabIndex = 104;
			this.label1.Text = "Link";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// textBox1
			this.textBox1.Location = new Point(112, 106);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(192, 20);
			this.textBox1.TabIndex = 105;
			// button4
			this.button4.Location = new Point(308, 104);
			this.button4.Name = "button4";
			this.button4.Size = new Size(76, 23);
			this.button4.TabIndex = 106;
			this.button4.Text = "browse…";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += this.Button4Click;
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
			this.Controls.Add(this.button3);
			this.Controls.Add(this.pnlOptions);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "editHyperlinkDialog";
			this.Text = "edit links";
			this.pnlOptions.ResumeLayout(false);
			this.pnlOptions.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
