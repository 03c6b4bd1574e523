// Stand-in of the host program's worksheet: regions in order, evaluation, history, and a small
// XML file of its own. Written for this project; it is not the host's own code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;

using SMath.Drawing;
using SMath.Manager;
using SMath.Math;

namespace SMath.Controls
{
	/// <summary>Gives each region of the worksheet with its index, in order.</summary>
	public class RegionsEnumerator
	{
		readonly RegionBase[] regions;

		public RegionsEnumerator(RegionBase[] regions)
		{
			this.regions = regions;
			CurrentIndex = -1;
		}

		public int CurrentIndex { get; private set; }
		public RegionBase Current { get { return regions[CurrentIndex]; } }

		public bool MoveNext()
		{
			return ++CurrentIndex < regions.Length;
		}
	}

	/// <summary>
	/// The regions of one worksheet, in order; an area comes before the regions it holds. The file
	/// is XML: root "regions", an optional "settings" element kept as it is, a "region" element per
	/// region (left, top, font, size, style, disabled, hidden) holding a "text" element (link
	/// attribute), a "math" element or the element named by a plug-in's TagName, and "area"
	/// elements (left, top, collapsed) holding "region" elements.
	/// </summary>
	public class Worksheet
	{
		readonly List<RegionBase> regions = new List<RegionBase>();
		readonly SessionProfile sessionProfile;
		XmlElement settings;

		public string FileName { get; set; }
		public List<string> History { get; private set; }
		public event EventHandler Invalidated;

		public Worksheet(SessionProfile sessionProfile, string fileName)
		{
			this.sessionProfile = sessionProfile;
			FileName = fileName ?? string.Empty;
			History = new List<string>();
		}

		public RegionsEnumerator GetRegionsEnumerator()
		{
			return new RegionsEnumerator(regions.ToArray());
		}

		public void CreateRegions(RegionBase[] newRegions, bool createHistoryStep, LocationCorrectionMode mode)
		{
			foreach (RegionBase region in newRegions)
			{
				region.Parent = this;
				regions.Add(region);
			}
			foreach (RegionBase region in newRegions)
				region.InitLayout();
			if (createHistoryStep)
				CreateHistoryStep("CreateRegions");
			Invalidate();
		}

		public void DeleteRegions(RegionBase[] oldRegions)
		{
			foreach (RegionBase region in oldRegions)
			{
				regions.Remove(region);
				region.Parent = null;
			}
			Invalidate();
		}

		/// <summary>Runs OnEvaluation of the evaluable regions from index start to end.</summary>
		public void StartEvaluation(int start, int end, bool full, bool wait)
		{
			Store store = new Store(FileName);
			RegionBase[] all = regions.ToArray();
			for (int i = System.Math.Max(start, 0); i < all.Length && i <= end; i++)
				if (all[i].Evaluable)
					all[i].OnEvaluation(store);
		}

		public void CreateHistoryStep(string name)
		{
			History.Add(name);
		}

		public void Invalidate()
		{
			if (Invalidated != null)
				Invalidated(this, EventArgs.Empty);
		}

		public static Worksheet Load(string fileName, SessionProfile sessionProfile)
		{
			Worksheet worksheet = new Worksheet(sessionProfile, fileName);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(fileName);
			worksheet.settings = doc.DocumentElement["settings"];
			List<RegionBase> loaded = new List<RegionBase>();
			foreach (XmlElement element in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
				worksheet.Read(element, null, loaded);
			worksheet.CreateRegions(loaded.ToArray(), false, LocationCorrectionMode.None);
			return worksheet;
		}

		void Read(XmlElement element, Area area, List<RegionBase> loaded)
		{
			RegionBase region = null;
			XmlElement content = element.FirstChild as XmlElement;
			if (element.Name == "area")
				region = new Area(sessionProfile) { Collapsed = element.GetAttribute("collapsed") == "true" };
			else if (element.Name != "region" || content == null)
				return;
			else if (content.Name == "text")
				region = new TextRegion(sessionProfile) { Text = content.InnerText, Link = content.GetAttribute("link") };
			else if (content.Name == "math")
				region = new MathRegion(sessionProfile) { Text = content.InnerText };
			else
				foreach (IPluginCustomRegion plugin in PluginsManager.CustomRegions)
					if (plugin.TagName == content.Name)
					{
						region = plugin.CreateNew(sessionProfile);
						region.FromXml(new StorageReader(content), new FileParsingContext());
					}
			if (region == null)
				return;
			region.Area = area;
			region.Location = new Point(Number(element, "left", 0), Number(element, "top", 0));
			if (element.HasAttribute("font"))
				region.Font = new FontInfo(element.GetAttribute("font"), float.Parse(element.GetAttribute("size"), CultureInfo.InvariantCulture), (FontStyle)Number(element, "style", 0));
			region.Evaluable = element.GetAttribute("disabled") != "true";
			region.InputDataVisibility = element.GetAttribute("hidden") != "true";
			loaded.Add(region);
			if (region is Area)
				foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
					Read(child, (Area)region, loaded);
		}

		static int Number(XmlElement element, string name, int fallback)
		{
			int value;
			return int.TryParse(element.GetAttribute(name), out value) ? value : fallback;
		}

		public void Save(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("regions");
			doc.AppendChild(root);
			if (settings != null)
				root.AppendChild(doc.ImportNode(settings, true));
			Dictionary<Area, XmlElement> areas = new Dictionary<Area, XmlElement>();
			foreach (RegionBase region in regions)
			{
				XmlElement element = doc.CreateElement(region is Area ? "area" : "region");
				XmlElement parent = region.Area == null ? root : areas[region.Area];
				element.SetAttribute("left", region.Location.X.ToString());
				element.SetAttribute("top", region.Location.Y.ToString());
				if (region is Area)
				{
					areas[(Area)region] = element;
					element.SetAttribute("collapsed", ((Area)region).Collapsed ? "true" : "false");
					parent.AppendChild(element);
					continue;
				}
				element.SetAttribute("font", region.Font.Name);
				element.SetAttribute("size", region.Font.Size.ToString(CultureInfo.InvariantCulture));
				element.SetAttribute("style", ((int)region.Font.Style).ToString());
				if (!region.Evaluable)
					element.SetAttribute("disabled", "true");
				if (!region.InputDataVisibility)
					element.SetAttribute("hidden", "true");
				XmlElement content;
				if (region is TextRegion)
				{
					content = doc.CreateElement("text");
					content.InnerText = ((TextRegion)region).Text;
					if (!string.IsNullOrEmpty(((TextRegion)region).Link))
						content.SetAttribute("link", ((TextRegion)region).Link);
				}
				else if (region is MathRegion)
				{
					content = doc.CreateElement("math");
					content.InnerText = region.ToString();
				}
				else
				{
					content = null;
					foreach (IPluginCustomRegion plugin in PluginsManager.CustomRegions)
						if (plugin.RegionType == region.GetType())
						{
							content = doc.CreateElement(plugin.TagName);
							region.ToXml(new StorageWriter(content), new FileParsingContext());
						}
					if (content == null)
						continue;
				}
				element.AppendChild(content);
				parent.AppendChild(element);
			}
			doc.Save(fileName);
			FileName = fileName;
		}
	}
}
