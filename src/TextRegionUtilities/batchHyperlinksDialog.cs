/*
 * A dialog that scans a folder for .sm and .smz files on a BackgroundWorker, shows them in a
 * checkable tree, and gives the caller the tree, the chosen link-text option and the root folder.
 * The Scan button copies the path into RootFolder, clears the tree and starts the worker. DoWork
 * builds the tree with GetTreeNodes, prunes it with TrimTree, and RunWorkerCompleted adds the
 * single resulting root node. Each check change cascades to child nodes and recounts checked
 * files, and OK is enabled only while at least one file is checked. The font button writes
 * straight to the region's Font.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SMath.Controls;
using SMath.Drawing;
using SMath.Manager;

namespace TextRegionUtilities
{
	public class batchHyperlinksDialog : Form
	{
		private ProgressBar progressBar101;
		private Button button102;
		private Button button2;
		private Button button1;
		private TreeView treeView101;
		private Label label102;
		private Button button103;
		private Panel pnlOptions;
		private ComboBox comboBox101;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTipHints;

		/// <summary>
		/// Its FilePath seeds the starting folder, and Button103Click replaces its Font.
		/// </summary>
		private TRURegion toolbox;
		private ImageList imageList;
		private Button button101;
		private TextBox textBox101;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
		/// <summary>
		/// Counts checked leaf nodes only; CountChecked recomputes it from scratch on every check
		/// change.
		/// </summary>
		private int CheckedFiles;
		/// <summary>
		/// Written on the UI thread before RunWorkerAsync and read by DoWork on the worker thread.
		/// </summary>
		private string RootFolder;
		
		public TreeNodeCollection LinksTree
		{
			get { return treeView101.Nodes; }
		}
		public int TextTypeIndex
		{
			// The combo box items put Filename at index 0, title at 1 and description at 2.
			get { return comboBox101.SelectedIndex; }
		}
		public string RootPath
		{
			get { return RootFolder; }
		}

		public batchHyperlinksDialog(TRURegion TR)
		{
			InitializeComponent();			
			toolbox = TR;
			RootFolder = Path.GetDirectoryName(toolbox.FilePath);
			
			// Read-only, so the folder browser is the only way to change the path.
			textBox101.ReadOnly = true;
			textBox101.Text = RootFolder;
			
			// init
			button1.Enabled = false;
			// The designer sets the speed to 0, and the marquee moves only once this non-zero
			// speed is applied.
			progressBar101.MarqueeAnimationSpeed = 50;
			progressBar101.Visible = false;
						
			// icons for treeview
			imageList = new ImageList();
			// Index 0 is the folder icon and index 1 the file icon, which matches the ImageIndex
			// values GetTreeNodes assigns.
			imageList.Images.Add(Resources.folder);
			imageList.Images.Add(Resources.SSLogo16);
			treeView101.PathSeparator = "/";
			treeView101.ImageList = imageList;
			
			// Options for the links' texts
			comboBox101.SelectedIndex = 0;
			
			// async scan dir objects
			backgroundWorker1 = new BackgroundWorker();
			backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
			backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);		
			backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
						

			CheckedFiles = 0;
		}
		void PnlOptionsPaint(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(Color.FromArgb(255, 223, 223, 223)))
				e.Graphics.DrawLine(pen, 0, pnlOptions.Height - 1, pnlOptions.Width, pnlOptions.Height - 1);
			base.OnPaint(e);
		}
		void Button101Click(object sender, EventArgs e)
		{
			FolderBrowserDialog folder = new FolderBrowserDialog();
			
			folder.SelectedPath = textBox101.Text;
			
			if (folder.ShowDialog() == DialogResult.OK)
			{
				textBox101.Text = folder.SelectedPath;
			}
		}
		void Button102Click(object sender, EventArgs e)
		{
			if ( MessageBox.Show("The process might requires more than few seconds.\nDo you want to continue?", "WARNING!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)  == DialogResult.Yes )
			{
				button1.Enabled = false;
				// Scan stays disabled until RunWorkerCompleted re-enables it, so RunWorkerAsync is
				// never called while the worker is still busy.
				button102.Enabled = false;
				
				treeView101.Nodes.Clear();
				progressBar101.Show();
				RootFolder = textBox101.Text;
				backgroundWorker1.RunWorkerAsync();
			}
		}
		void Button103Click(object sender, EventArgs e)
		{
			FontDialog fs = new FontDialog();
			fs.FontMustExist = true;
			fs.Font = new Font(toolbox.Font.Name, toolbox.Font.Size, toolbox.Font.Style);
			if (fs.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The region's font changes as soon as the font dialog returns OK, whatever the
				// user later picks in this dialog.
				toolbox.Font = new FontInfo(fs.Font.Name, fs.Font.Size, fs.Font.Style);
			}
			fs.Dispose();
		}
		void TreeView101AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Checks set from code report TreeViewAction.Unknown, so the AfterCheck events raised
			// by CheckAllChildNodes do not cascade again.
			if (e.Action != TreeViewAction.Unknown && e.Node.Nodes.Count > 0)
			{
				CheckAllChildNodes(e.Node, e.Node.Checked);
			}
			
			CountChecked();
		}
				
		void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// An exception thrown here reaches RunWorkerCompleted as e.Error, for instance an
			// unreadable root folder.
			TreeNode node = GetTreeNodes(RootFolder);
			TrimTree(node.Nodes);
			e.Result = node;
		}
		void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			progressBar101.Hide();
			if (e.Error != null)
			{
				MessageBox.Show(e.Error.Message);
			}
			else if (!e.Cancelled)
			{
				treeView101.Nodes.Add((TreeNode)e.Result);
				treeView101.ExpandAll(); // to allow user select multiple nodes, files
			}
			
			button102.Enabled = true;
		}
		void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}
		
		/// <summary>
		/// Sets every descendant, not just direct children, to the same checked state.
		/// </summary>
		void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
		{
			foreach (TreeNode node in treeNode.Nodes)
			{
				node.Checked = nodeChecked;
				if (node.Nodes.Count > 0)
				{
					// If the current node has child nodes, call the CheckAllChildNode method recursively.
					CheckAllChildNodes(node, nodeChecked);
				}
			}
		}
		/// <summary>
		/// Walks the tree depth-first with an explicit stack. Nodes with children are pushed and
		/// never counted, so only checked leaves add to the count; e.g. a folder holding a checked
		/// a.sm and an unchecked b.sm, next to a checked c.smz, gives 2.
		/// </summary>
		void CountChecked()
		{
			CheckedFiles = 0;
			Stack<TreeNode> stack = new Stack<TreeNode>();
			stack.Push(treeView101.Nodes[0]);
			while (stack.Count > 0)
			{
				foreach (TreeNode node in stack.Pop().Nodes)
					if (node.Nodes.Count > 0)
						stack.Push(node);
					else if (node.Checked)
					{
						CheckedFiles++;
					}
			}
			button1.Enabled = CheckedFiles > 0;
		}
		
		#region Safe async scan dir
		
		/// <summary>
		/// Fills the tree iteratively with a stack. Each folder node carries its DirectoryInfo in
		/// Tag so it can be expanded later, while file nodes get no Tag and are never pushed.
		/// </summary>
		TreeNode GetTreeNodes(string path)
		{
			Stack<TreeNode> stack = new Stack<TreeNode>();	// safe, non-recursive tree fill
			DirectoryInfo info = new DirectoryInfo(path);
			TreeNode root = new TreeNode(info.Name);
            root.Tag = info;
            root.ImageIndex = 0;
            stack.Push(root);
			while(stack.Count > 0)
			{
				TreeNode temp = stack.Pop();
				DirectoryInfo directoryInfo = (DirectoryInfo)temp.Tag;
				DirectoryInfo[] dirInfos;
				FileInfo[] fInfos;
				try
				{
					dirInfos = directoryInfo.GetDirectories();
					fInfos = directoryInfo.GetFiles();
				}
				catch (UnauthorizedAccessException) when (temp != root)
				{
					// An unreadable subfolder stays empty, so TrimTree removes it.
					continue;
				}
				foreach(DirectoryInfo dirInfo in dirInfos)
				{
					TreeNode treeNode = new TreeNode(dirInfo.Name);
	                treeNode.Tag = dirInfo;
	                treeNode.ImageIndex = 0;
	                temp.Nodes.Add(treeNode);
	                stack.Push(treeNode);
				}
				foreach (FileInfo fInfo in fInfos)
				{
					// restrict only on SM files
					if (fInfo.Extension.ToLowerInvariant() == ".sm" || fInfo.Extension.ToLowerInvariant() == ".smz")
					{
		            	temp.Nodes.Add(new TreeNode(fInfo.Name) { ImageIndex = 1, SelectedImageIndex = 1 });
					}
				}
			}
			return root;
		}
		/// <summary>
		/// Trims post-order and backwards, because a removal shifts later indices. A folder whose
		/// descendants were all removed becomes empty and is removed in turn; e.g. A/B containing
		/// only notes.txt leaves B empty, so B goes and then A. The root passed to DoWork is never
		/// removed itself.
		/// </summary>
		void TrimTree(TreeNodeCollection nodes)
		{
			TreeNode node = null;
			for(int i = nodes.Count; i > 0; i--)
			{
				node = nodes[i - 1];
                TrimTree(node.Nodes);
                if (node.Nodes.Count == 0 && !node.Text.ToLowerInvariant().EndsWith(".sm") && !node.Text.ToLowerInvariant().EndsWith(".smz"))
                {
                    nodes.Remove(node);
                }
			}
		}
        #endregion

		#region Dispose & Designer generated code  (do not change)
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlOptions = new System.Windows.Forms.Panel();
			this.button101 = new System.Windows.Forms.Button();
			this.textBox101 = new System.Windows.Forms.TextBox();
			this.comboBox101 = new System.Windows.Forms.ComboBox();
			this.progressBar101 = new System.Windows.Forms.ProgressBar();
			this.treeView101 = new System.Windows.Forms.TreeView();
			this.button102 = new System.Windows.Forms.Button();
			this.button103 = new System.Windows.Forms.Button();
			this.label102 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.toolTipHints = new System.Windows.Forms.ToolTip(this.components);
			this.pnlOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlOptions
			// 
			this.pnlOptions.BackColor = System.Drawing.SystemColors.Window;
			this.pnlOptions.Controls.Add(this.button101);
			this.pnlOptions.Controls.Add(this.textBox101);
			this.pnlOptions.Controls.Add(this.comboBox101);
			this.pnlOptions.Controls.Add(this.progressBar101);
			this.pnlOptions.Controls.Add(this.treeView101);
			this.pnlOptions.Controls.Add(this.button102);
			this.pnlOptions.Controls.Add(this.button103);
			this.pnlOptions.Controls.Add(this.label102);
			this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlOptions.Location = new System.Drawing.Point(0, 0);
			this.pnlOptions.Name = "pnlOptions";
			this.pnlOptions.Size = new System.Drawing.Size(392, 261);
			this.pnlOptions.TabIndex = 0;
			this.pnlOptions.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlOptionsPaint);
			// 
			// button101
			// 
			this.button101.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button101.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.button101.Location = new System.Drawing.Point(8, 10);
			this.button101.Name = "button101";
			this.button101.Size = new System.Drawing.Size(96, 23);
			this.button101.TabIndex = 7;
			this.button101.Text = "Directory…";
			this.toolTipHints.SetToolTip(this.button101, "Font");
			this.button101.UseVisualStyleBackColor = false;
			this.button101.Click += new System.EventHandler(this.Button101Click);
			// 
			// textBox101
			// 
			this.textBox101.Location = new System.Drawing.Point(112, 12);
			this.textBox101.Name = "textBox101";
			this.textBox101.Size = new System.Drawing.Size(272, 20);
			this.textBox101.TabIndex = 6;
			// 
			// comboBox101
			// 
			this.comboBox101.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox101.FormattingEnabled = true;
			this.comboBox101.Items.AddRange(new object[] {
									"Filename (default)",
									"Metadata: title",
									"Metadata: description"});
			this.comboBox101.Location = new System.Drawing.Point(112, 231);
			this.comboBox101.Name = "comboBox101";
			this.comboBox101.Size = new System.Drawing.Size(210, 21);
			this.comboBox101.TabIndex = 3;
			// 
			// progressBar101
			// 
			this.progressBar101.Enabled = false;
			this.progressBar101.Location = new System.Drawing.Point(96, 118);
			this.progressBar101.MarqueeAnimationSpeed = 0;
			this.progressBar101.Name = "progressBar101";
			this.progressBar101.Size = new System.Drawing.Size(116, 24);
			this.progressBar101.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar101.TabIndex = 0;
			// 
			// treeView101
			// 
			this.treeView101.CheckBoxes = true;
			this.treeView101.Location = new System.Drawing.Point(8, 38);
			this.treeView101.Name = "treeView101";
			this.treeView101.Size = new System.Drawing.Size(272, 184);
			this.treeView101.TabIndex = 2;
			this.treeView101.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeView101AfterCheck);
			// 
			// button102
			// 
			this.button102.Location = new System.Drawing.Point(288, 38);
			this.button102.Name = "button102";
			this.button102.Size = new System.Drawing.Size(96, 52);
			this.button102.TabIndex = 1;
			this.button102.Text = "scan";
			this.button102.UseVisualStyleBackColor = true;
			this.button102.Click += new System.EventHandler(this.Button102Click);
			// 
			// button103
			// 
			this.button103.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button103.Font = new System.Drawing.Font("Times New Roman", 12F);
			this.button103.Location = new System.Drawing.Point(328, 228);
			this.button103.Name = "button103";
			this.button103.Size = new System.Drawing.Size(56, 26);
			this.button103.TabIndex = 4;
			this.button103.Text = "Aa";
			this.toolTipHints.SetToolTip(this.button103, "Font");
			this.button103.UseVisualStyleBackColor = false;
			this.button103.Click += new System.EventHandler(this.Button103Click);
			// 
			// label102
			// 
			this.label102.Location = new System.Drawing.Point(8, 232);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(96, 20);
			this.label102.TabIndex = 0;
			this.label102.Text = "Canvas\' text";
			this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(224, 267);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(304, 267);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Cancel";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// batchHyperlinksDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 296);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.pnlOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "batchHyperlinksDialog";
			this.Text = "Add links to worksheets";
			this.pnlOptions.ResumeLayout(false);
			this.pnlOptions.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
