/*
 * Lets the user enter a link region's text and target path and pick a font, starting from a copy
 * of the given region's font. Both text boxes share one TextChanged handler, which keeps OK
 * disabled while either box is empty. The browse button fills the link box from a worksheet file
 * picker. Clicking OK copies both boxes into the public fields before the form closes; on Cancel
 * they stay null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SMath.Controls;

namespace TextRegionUtilities
{
	/// <summary>
	/// Dialog for a new link region. After OK, the caller reads the region's font, link and text
	/// from the public fields.
	/// </summary>
	public class newHyperlinkDialog : Form
	{
		public System.Drawing.Font font;
		public string link;
		public string text;
		Label label1;
		TextBox textBox1;
		Label label2;
		TextBox textBox2;
		Button button5;
		Label label3;
		Button button4;
		Button button1;
		Button button3;
		Panel pnlOptions;

		public newHyperlinkDialog(TextRegion TR)
		{
			InitializeComponent();
			// The font starts as the region's own; the "Aa" button changes this copy only.
			this.font = new System.Drawing.Font(TR.Font.Name, TR.Font.Size, TR.Font.Style);
		}

		/// <summary>
		/// Draws the separator at Height - 1, because a line at Height would fall outside the panel
		/// and not be seen.
		/// </summary>
		void PnlOptionsPaint(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(Color.FromArgb(255, 223, 223, 223)))
				e.Graphics.DrawLine(pen, 0, this.pnlOptions.Height - 1, this.pnlOptions.Width, this.pnlOptions.Height - 1);
			base.OnPaint(e);
		}
		void TextBoxTextChanged(object sender, EventArgs e)
		{
			// OK stays disabled until both the text and the link are given.
			button1.Enabled = textBox1.Text.Length > 0 && textBox2.Text.Length > 0;
		}
		void Button5Click(object sender, EventArgs e)
		{
			OpenFileDialog file = new OpenFileDialog();
			file.Filter = "Worksheets (*.sm, *.smz)|*.sm;*.smz";
			if (file.ShowDialog() == DialogResult.OK)
			{
				textBox2.Text = file.FileName;
			}
		}
		void Button4Click(object sender, EventArgs e)
		{
			FontDialog font = new FontDialog();
			font.FontMustExist = true;
			// Opening the picker on the current font means a cancelled picker leaves the font
			// unchanged.
			font.Font = this.font;
			if (font.ShowDialog() == DialogResult.OK)
			{
				this.font = font.Font;
			}
			font.Dispose();
		}
		void Button1Click(object sender, EventArgs e)
		{
			this.text = textBox1.Text;
			this.link = textBox2.Text;
		}

		void InitializeComponent()
		{
			this.pnlOptions = new Panel();
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.label2 = new Label();
			this.textBox2 = new TextBox();
			this.button5 = new Button();
			this.label3 = new Label();
			this.button4 = new Button();
			this.button1 = new Button();
			this.button3 = new Button();
			this.pnlOptions.SuspendLayout();
			this.SuspendLayout();
			// pnlOptions
			this.pnlOptions.BackColor = SystemColors.Window;
			this.pnlOptions.Controls.Add(this.label1);
			this.pnlOptions.Controls.Add(this.textBox1);
			this.pnlOptions.Controls.Add(this.label2);
			this.pnlOptions.Controls.Add(this.textBox2);
			this.pnlOptions.Controls.Add(this.button5);
			this.pnlOptions.Controls.Add(this.label3);
			this.pnlOptions.Controls.Add(this.button4);
			this.pnlOptions.Dock = DockStyle.Top;
			this.pnlOptions.Location = new Point(0, 0);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new Size(391, 104);
			this.pnlOptions.TabIndex = 0;
			this.pnlOptions.Paint += this.PnlOptionsPaint;
			// label1
			this.label1.Location = new Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new Size(100, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Text";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// textBox1
			this.textBox1.Location = new Point(112, 10);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(272, 20);
			this.textBox1.TabIndex = 101;
			this.textBox1.TextChanged += this.TextBoxTextChanged;
			// label2
			this.label2.Location = new Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new Size(100, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Link";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			// textBox2
			this.textBox2.Location = new Point(112, 40);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new Size(192, 20);
			this.textBox2.TabIndex = 102;
			this.textBox2.TextChanged += this.TextBoxTextChanged;
			// button5
			this.button5.Location = new Point(308, 38);
			this.button5.Name = "button5";
			this.button5.Size = new Size(76, 23);
			this.button5.TabIndex = 103;
			this.button5.Text = "browse…";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += this.Button5Click;
			// label3
			this.label3.Location = new Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new Size(100, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "Font";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			// button4
			this.button4.FlatStyle = FlatStyle.System;
			this.button4.Font = new System.Drawing.Font("Times New Roman", 12F);
			this.button4.Location = new Point(112, 68);
			this.button4.Name = "button4";
			this.button4.Size = new Size(44, 26);
			this.button4.TabIndex = 104;
			this.button4.Text = "Aa";
			this.button4.UseVisualStyleBackColor = false;
			this.button4.Click += this.Button4Click;
			// button1
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Enabled = false;
			this.button1.Location = new Point(236, 108);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += this.Button1Click;
			// button3
			this.button3.DialogResult = DialogResult.Cancel;
			this.button3.Location = new Point(312, 108);
			this.button3.Name = "button3";
			this.button3.Size = new Size(75, 23);
			this.button3.TabIndex = 2;
			this.button3.Text = "Cancel";
			this.button3.UseVisualStyleBackColor = true;
			// form
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button3;
			this.ClientSize = new Size(391, 136);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.pnlOptions);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "newHyperlinkDialog";
			this.Text = "add a new link";
			this.pnlOptions.ResumeLayout(false);
			this.pnlOptions.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
