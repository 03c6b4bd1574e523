// Stand-in of the host program's plug-in API: only the members the plug-in
// calls, written for this project. It is not the host's own code.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using SMath.Controls;

namespace SMath.Manager
{
	public class Language
	{
		public string Abbr { get; private set; }
		public string[] StringsGUI { get; private set; }

		public Language(string abbr, string[] stringsGUI)
		{
			Abbr = abbr;
			StringsGUI = stringsGUI;
		}
	}

	public class SessionProfile
	{
		public Language CurrentLanguage { get; set; }

		public SessionProfile(Language currentLanguage)
		{
			CurrentLanguage = currentLanguage;
		}
	}

	public interface IPlugin
	{
		void Initialize();
	}

	public interface IPluginCustomRegion
	{
		MenuButton[] GetMenuItems(SessionProfile sessionProfile);
		RegionBase CreateNew(SessionProfile sessionProfile);
		string[] SupportedClipboardFormats { get; }
		DragAndDropFileType[] DragAndDropFileTypes { get; }
		MenuButton[] GetContextMenuItems(MenuContext context);
		string TagName { get; }
		Type RegionType { get; }
	}

	public class DragAndDropFileType
	{
	}

	public class PluginInfo
	{
		public Guid Id { get; private set; }
		public IPlugin Plugin { get; private set; }
		public bool Enabled { get; set; }
		public AssemblyName Info { get; private set; }

		public PluginInfo(Guid id, IPlugin plugin, Version version, bool enabled)
		{
			Id = id;
			Plugin = plugin;
			Info = new AssemblyName(plugin.GetType().Assembly.GetName().Name) { Version = version };
			Enabled = enabled;
		}
	}

	/// <summary>The plug-ins the host has installed, in the order they were registered.</summary>
	public static class PluginsManager
	{
		public static readonly List<PluginInfo> Plugins = new List<PluginInfo>();

		public static bool IsPluginInstalled(Guid id, out PluginInfo info)
		{
			info = Plugins.Find(plugin => plugin.Id == id);
			return info != null;
		}

		/// <summary>The enabled plug-ins that supply regions of their own.</summary>
		public static IEnumerable<IPluginCustomRegion> CustomRegions
		{
			get
			{
				foreach (PluginInfo info in Plugins)
					if (info.Enabled && info.Plugin is IPluginCustomRegion)
						yield return (IPluginCustomRegion)info.Plugin;
			}
		}
	}

	public enum MenuButtonBehavior
	{
		Normal,
		OncePerBatch
	}

	/// <summary>A menu item; the text "-" makes a separator.</summary>
	public class MenuButton
	{
		readonly List<MenuButton> children = new List<MenuButton>();

		public string Text { get; private set; }
		public Action<MenuButtonArgs> Action { get; private set; }
		public MenuButtonBehavior Behavior { get; set; }
		public bool Enabled { get; set; }
		public bool Visible { get; set; }
		public MenuButton[] Children { get { return children.ToArray(); } }

		public MenuButton(string text) : this(text, null)
		{
		}

		public MenuButton(string text, Action<MenuButtonArgs> action)
		{
			Text = text;
			Action = action;
			Enabled = true;
			Visible = true;
		}

		public void AppendChild(MenuButton child)
		{
			children.Add(child);
		}
	}

	public class MenuButtonArgs
	{
		public SessionProfile SessionProfile { get; private set; }
		/// <summary>A region the action creates; the host inserts it.</summary>
		public RegionBase CurrentRegion { get; set; }

		public MenuButtonArgs(SessionProfile sessionProfile)
		{
			SessionProfile = sessionProfile;
		}
	}

	public class MenuContext
	{
		public RegionBase[] CurrentRegions { get; private set; }
		public SessionProfile SessionProfile { get; private set; }

		public MenuContext(RegionBase[] currentRegions, SessionProfile sessionProfile)
		{
			CurrentRegions = currentRegions;
			SessionProfile = sessionProfile;
		}
	}

	public class FileParsingContext
	{
	}

	/// <summary>Reads a custom region's element of the worksheet file.</summary>
	public class StorageReader
	{
		readonly XmlElement element;

		public StorageReader(XmlElement element)
		{
			this.element = element;
		}

		public string Text { get { return element.InnerText; } }
	}

	/// <summary>Writes a custom region's element of the worksheet file.</summary>
	public class StorageWriter
	{
		readonly XmlElement element;

		public StorageWriter(XmlElement element)
		{
			this.element = element;
		}

		public string Text { set { element.InnerText = value; } }
	}
}
