/*
 * Registers the toolbox region type and its menus with the host. The insert menu adds a text
 * region with a chosen font, a hyperlink text region or the toolbox itself. The toolbox's context
 * menu opens dialogs that act on the toolbox and its worksheet. That menu is rebuilt on every call
 * after CheckWRA refreshes the writer flag, and fixed array indexes decide which items are enabled
 * or shown. The batch-link item walks the dialog's tree and creates one text region per checked
 * folder or file, stacked downward from the toolbox.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;

using SMath.Controls;
using SMath.Manager;

namespace TextRegionUtilities
{
    public class Implementer : IPluginCustomRegion, IPlugin, IDisposable
    {
    	public MenuButton[] GetMenuItems(SessionProfile sessionProfile)
		{
	    	// Fills the field behind the DragAndDropFileTypes property with an empty array; no
	    	// file types are offered.
	    	dragAndDropFileTypes = new DragAndDropFileType[0];
	    	MenuButton utilitiesMenu = new MenuButton(sessionProfile.CurrentLanguage.StringsGUI[75] + " (utilities)");
	    	MenuButton addTextItem = new MenuButton("add a new text choosing font", AddRegion);
			addTextItem.Behavior = MenuButtonBehavior.OncePerBatch;
	    	MenuButton addLinkItem = new MenuButton("add a new link to a worksheet", AddHyperlink);
			addLinkItem.Behavior = MenuButtonBehavior.OncePerBatch;
	    	MenuButton addToolboxItem = new MenuButton("insert a toolbox", AddToolbox);
			addToolboxItem.Behavior = MenuButtonBehavior.OncePerBatch;
	    	utilitiesMenu.AppendChild(addTextItem);
	    	utilitiesMenu.AppendChild(addLinkItem);
	    	utilitiesMenu.AppendChild(addToolboxItem);
	
	    	return new MenuButton[] { utilitiesMenu };
		}
		
		public RegionBase CreateNew(SessionProfile sessionProfile)
		{
			return new TRURegion(sessionProfile);
		}
    	
	    public string[] SupportedClipboardFormats { get { return new string[0]; } }
	    DragAndDropFileType[] dragAndDropFileTypes;
	DragAndDropFileType[] IPluginCustomRegion.DragAndDropFileTypes { get { return dragAndDropFileTypes; } }
	
	/// <summary>
	/// Every handler casts the first current region to TRURegion, so this menu expects the toolbox
	/// to be first in the selection.
	/// </summary>
	MenuButton[] IPluginCustomRegion.GetContextMenuItems(MenuContext context)
	{
	    GlobalEnvironment.CheckWRA();
	    MenuButton[] items = new MenuButton[]
	    {
	    	new MenuButton("edit fonts...", delegate(MenuButtonArgs args)
	    	                {
	    	               	editMathFontsDialog dialog = new editMathFontsDialog((TRURegion)context.CurrentRegions[0]);
	    	        		dialog.StartPosition = FormStartPosition.CenterParent;
	    	        		dialog.ShowDialog();
	    	        		dialog.Dispose();
	    	                }),
	    	new MenuButton("edit links...", delegate(MenuButtonArgs args)
	    	                {
	    	               	editHyperlinkDialog dialog = new editHyperlinkDialog((TRURegion)context.CurrentRegions[0]);
	    	        		dialog.StartPosition = FormStartPosition.CenterParent;
	    	        		dialog.ShowDialog();
	    	        		dialog.Dispose();
	    	                }),
	        new MenuButton("-"),
	        new MenuButton("add links (batch)", delegate(MenuButtonArgs args)
	                       {
	                       	batchHyperlinksDialog dialog = new batchHyperlinksDialog((TRURegion)context.CurrentRegions[0]);
	                       	dialog.StartPosition = FormStartPosition.CenterParent;
	                       	if (dialog.ShowDialog() == DialogResult.OK)
	                       	{
	                       		Worksheet worksheet = ((TRURegion)context.CurrentRegions[0]).Parent;
						    	List<TextRegion> newRegions = new List<TextRegion>();
						    	int newX = ((TRURegion)context.CurrentRegions[0]).Location.X;
						    	// New regions start 50 units below the toolbox's top edge and keep
						    	// its X.
						    	int newY = ((TRURegion)context.CurrentRegions[0]).Location.Y + 50;
	
						    	Stack<TreeNode> folderStack = new Stack<TreeNode>();
						    	// Depth-first walk of the tree from its first root node, with an
						    	// explicit stack.
						    	folderStack.Push(dialog.LinksTree[0]);
						    	while (folderStack.Count > 0)
						    	{
						    		TreeNode dirNode = folderStack.Pop();
						    		// A checked folder becomes a plain text region with its
						    		// relative path as text and no link. The next region moves
						    		// down by 1.5 font heights, so a height of 20 gives a step of
						    		// 30.
						    		if (dirNode.Checked)
						    		{
						    			TextRegion dirText = new TextRegion(context.SessionProfile);
						    			dirText.Text = CreateRelativePath(context, dialog.RootPath, dirNode.FullPath);
						    			dirText.Location = new System.Drawing.Point(newX, newY);
						    			dirText.FontName = context.CurrentRegions[0].Font.Name;
						    			dirText.FontHeight = (float)Math.Round(context.CurrentRegions[0].Font.Size);
						    			dirText.Bold = (context.CurrentRegions[0].Font.Style & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold;
									    dirText.Italic = (context.CurrentRegions[0].Font.Style & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic;
									    dirText.Underline = (context.CurrentRegions[0].Font.Style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline;
						    			newRegions.Add(dirText);
						    			
						    			newY += (int)(1.5 * context.CurrentRegions[0].Font.Height);
						    		}
						    		// Only nodes with children, taken as folders, are pushed, in
						    		// reverse so they pop in tree order. A folder's own files are
						    		// emitted below, before any subfolder's contents.
						    		for (int i = dirNode.Nodes.Count; i > 0; i--)
						    		{
						    			if (dirNode.Nodes[i - 1].Nodes.Count > 0)
						    				folderStack.Push(dirNode.Nodes[i - 1]);
						    		}
						    		foreach (TreeNode fileNode in dirNode.Nodes)
						    		{
						    			// Checked leaves are files; each becomes a linked text
						    			// region in the toolbox's font.
						    			if (fileNode.Checked && fileNode.Nodes.Count == 0)
						    			{
						    				TextRegion fileText = new TextRegion(context.SessionProfile);
						    				fileText.FontName = context.CurrentRegions[0].Font.Name;
						    				fileText.FontHeight = (float)Math.Round(context.CurrentRegions[0].Font.Size);
						    				fileText.Bold = (context.CurrentRegions[0].Font.Style & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold;
										    fileText.Italic = (context.CurrentRegions[0].Font.Style & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic;
										    fileText.Underline = (context.CurrentRegions[0].Font.Style & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline;
						    				fileText.Link = CreateRelativePath(context, dialog.RootPath, fileNode.FullPath);
						    				// Text type 0 and .smz files use the file name.
						    				// Otherwise the file is read as XML and each metadata
						    				// element supplies a per-language value: description
						    				// for type 2 and title for any other type.
						    				if ((dialog.TextTypeIndex == 0) || (fileNode.Text.EndsWith(".smz", StringComparison.InvariantCultureIgnoreCase)))
						    				{
						    					fileText.Text = fileNode.Text;
						    				} else {
						    					XmlDocument doc = new XmlDocument();
						    					// With no resolver, the loader fetches no external
						    					// DTDs or entities.
						    					doc.XmlResolver = null;
												doc.Load(TreeNodeFilePath(dialog.RootPath, fileNode.FullPath));
												XmlNodeList metadata = doc.SelectNodes("/regions/settings/metadata");
												
												if (metadata.Count > 0)
												{
													foreach (XmlNode element in metadata)
													{
														XmlElement node = (dialog.TextTypeIndex == 2 ? element["description"] : element["title"]);
														// Each metadata element must carry a lang attribute;
														// its value is upper-cased to form the translation
														// key.
														string lang = element.Attributes["lang"].Value.ToUpper();
														// A missing or empty title or description falls back
														// to the file name.
														string value = (node != null && !String.IsNullOrEmpty(node.InnerText) ? node.InnerText : fileNode.Text);
														fileText.SetTranslationValue(value, lang);
													}
												} else
													fileText.Text = fileNode.Text;
						    				}
						    				fileText.Location = new System.Drawing.Point(newX, newY);
						    				// The text for the session language is shown before
						    				// the region's height is read for the next step.
						    				fileText.ShowTranslationValue(args.SessionProfile.CurrentLanguage.Abbr);
						    				newRegions.Add(fileText);
						    				
						    				newY += (int)(1.5 * fileText.Size.Height);
						    			}
						    		}
						    	}
						        // All new regions are handed to the worksheet in a single call.
						        worksheet.CreateRegions(newRegions.ToArray(), true, LocationCorrectionMode.VerticalTop);
	                       	}
	                       	dialog.Dispose();
	                       }),
	        new MenuButton("-"),
	        new MenuButton("Text To Writer Converter", delegate(MenuButtonArgs args)
	                                               {
	                                               	convertToWriterDialog dialog = new convertToWriterDialog((TRURegion)context.CurrentRegions[0]);
	                                               	dialog.StartPosition = FormStartPosition.CenterParent;
	                                               	dialog.ShowDialog();
	                                               	dialog.Dispose();
	                                               }),
	        new MenuButton("-"),
	        new MenuButton("Search && Replace",
	        	delegate(MenuButtonArgs args)
	        	{
	        		// Set before the modeless form opens; while it is true the Search item below
	        		// is disabled.
	        		GlobalEnvironment.IsSearchReplaceFormOpen = true;
	        		SearchAndReplace dialog = new SearchAndReplace((TRURegion)context.CurrentRegions[0]);
	        		dialog.StartPosition = FormStartPosition.CenterParent;
	        		dialog.Show();
	        	})
	    };
		// Index map: 0 edit fonts, 1 edit links, 2 separator, 3 batch links, 4 separator, 5
		// converter, 6 separator, 7 search. Batch links needs a saved worksheet path to make paths
		// relative.
		items[3].Enabled = ((TRURegion)context.CurrentRegions[0]).FilePath != String.Empty;
		// The converter item and the separator above it show only when the writer plugin passed
		// CheckWRA.
		items[4].Visible = GlobalEnvironment.WriterRegionIsAvailable;
		items[5].Visible = GlobalEnvironment.WriterRegionIsAvailable;
		items[7].Enabled = !GlobalEnvironment.IsSearchReplaceFormOpen;
		return items;
	}

	string IPluginCustomRegion.TagName { get { return "tru"; } }
	
	public Type RegionType { get { return typeof(TRURegion); } }
	
	void IPlugin.Initialize()
	{
	    GlobalEnvironment.CheckWRA();
	}

	/// <summary>
	/// Places a new text region whose font is chosen first. On cancel it keeps the default font.
	/// The size is rounded, so 11.6 becomes 12.
	/// </summary>
	void AddRegion(MenuButtonArgs args)
	{
	    args.CurrentRegion = new TextRegion(args.SessionProfile);
	    FontDialog dialog = new FontDialog();
	    dialog.Font = new System.Drawing.Font(args.CurrentRegion.Font.Name, args.CurrentRegion.Font.Size, args.CurrentRegion.Font.Style);
	    if(dialog.ShowDialog() == DialogResult.OK)
	    {
		    ((TextRegion)args.CurrentRegion).FontName = dialog.Font.Name;
				    ((TextRegion)args.CurrentRegion).FontHeight = (float)Math.Round(dialog.Font.Size);
		    ((TextRegion)args.CurrentRegion).Bold = dialog.Font.Bold;
		    ((TextRegion)args.CurrentRegion).Italic = dialog.Font.Italic;
		    ((TextRegion)args.CurrentRegion).Underline = dialog.Font.Underline;
		}
	}
	void AddHyperlink(MenuButtonArgs args)
	{
	    args.CurrentRegion = new TextRegion(args.SessionProfile);
	    newHyperlinkDialog dialog = new newHyperlinkDialog((TextRegion)args.CurrentRegion);
		dialog.StartPosition = FormStartPosition.CenterParent;
	    if((dialog.ShowDialog() == DialogResult.OK))
	    {
	    	((TextRegion)args.CurrentRegion).FontName = dialog.font.Name;
			((TextRegion)args.CurrentRegion).FontHeight = (int)dialog.font.Size;
	    	((TextRegion)args.CurrentRegion).Bold = dialog.font.Bold;
		    ((TextRegion)args.CurrentRegion).Italic = dialog.font.Italic;
		    ((TextRegion)args.CurrentRegion).Underline = dialog.font.Underline;
		    ((TextRegion)args.CurrentRegion).Link = dialog.link;
		    ((TextRegion)args.CurrentRegion).Text = dialog.text;
		}
	}

	void AddToolbox(MenuButtonArgs args)
	{
		// Inserts a new toolbox region with no dialog.
		args.CurrentRegion = new TRURegion(args.SessionProfile);
	}
	
	/// <summary>
	/// Links are made relative to the toolbox's saved worksheet path; an empty path returns the
	/// absolute target.
	/// </summary>
	string CreateRelativePath(MenuContext context, string treeRoot, string treePath)
	{
		string sourcePath = ((TRURegion)context.CurrentRegions[0]).FilePath;
		string targetPath = TreeNodeFilePath(treeRoot, treePath);
		return GlobalEnvironment.CreateRelativePath(sourcePath, targetPath);
	}

	/// <summary>
	/// The file of a node of the batch dialog's tree, found as CreateRelativePath finds it.
	/// </summary>
	static string TreeNodeFilePath(string treeRoot, string treePath)
	{
		// For example, root C:\docs\sheets and node path sheets\a.sm give
		// C:\docs\sheets\../sheets\a.sm, which the Uri in CreateRelativePath resolves to
		// C:\docs\sheets\a.sm.
		return Path.Combine(treeRoot, "../" + treePath);
	}

	void IDisposable.Dispose()
	{
	}
    }
}
