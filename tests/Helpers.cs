using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using ExampleHost;
using SMath.Controls;
using SMath.Manager;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TextRegionUtilities.Tests
{
	/// <summary>Drives the plug-in's forms as a person would.</summary>
	static class Ui
	{
		/// <summary>Runs act on the next shown form that fits, from inside its modal loop.</summary>
		public static void When(Func<Form, bool> fits, Action<Form> act)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.Visible && fits(form))
					{
						timer.Dispose();
						act(form);
						return;
					}
			};
			timer.Start();
		}

		public static void When<T>(Action<T> act) where T : Form
		{
			When(form => form is T, form => act((T)form));
		}

		/// <summary>Answers the next message box with result.</summary>
		public static void AnswerMessageBox(DialogResult result)
		{
			When(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = result);
		}

		/// <summary>Picks font in the next font dialog, or cancels it when font is null.</summary>
		public static void PickFont(System.Drawing.Font font)
		{
			When(form => Owner(form) is FontDialog, form =>
			{
				if (font != null)
					((FontDialog)Owner(form)).Font = font;
				form.DialogResult = font == null ? DialogResult.Cancel : DialogResult.OK;
			});
		}

		/// <summary>Types path into the next file dialog and opens it.</summary>
		public static void PickFile(string path)
		{
			When(form => Owner(form) is FileDialog, form =>
			{
				Private<ComboBox>(Owner(form), "fileNameComboBox").Text = path;
				Private<Button>(Owner(form), "openSaveButton").PerformClick();
			});
		}

		static T Private<T>(object owner, string name)
		{
			return (T)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		static object Owner(Form form)
		{
			FieldInfo owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
			return owner == null ? null : owner.GetValue(form);
		}

		public static T Get<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static MenuButton Item(MenuButton[] items, string text)
		{
			return Array.Find(items, item => item.Text == text);
		}

		public static MenuButton Insert(HostForm host, string text)
		{
			return Item(host.InsertItems[0].Children, text);
		}

		public static List<RegionBase> Regions(HostForm host)
		{
			List<RegionBase> regions = new List<RegionBase>();
			RegionsEnumerator all = host.Worksheet.GetRegionsEnumerator();
			while (all.MoveNext())
				regions.Add(all.Current);
			return regions;
		}

		/// <summary>Runs a context menu item of the toolbox as the host does.</summary>
		public static void Context(HostForm host, TRURegion toolbox, string text)
		{
			host.Run(Item(host.ContextItems(toolbox), text));
		}

		/// <summary>The example host on a copy of a worksheet in a new folder.</summary>
		public static HostForm Host(string worksheetXml)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "sheet.sm");
			if (worksheetXml != null)
				File.WriteAllText(path, worksheetXml);
			return new HostForm(path);
		}
	}
}
