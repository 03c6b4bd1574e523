/*
 * Holds process-wide flags read by the plugin's menus and dialogs, plus a helper that turns an
 * absolute path into one relative to a root path. CheckWRA recomputes the writer-region flag from
 * the plugin manager on each call, so callers call it before they read WriterRegionIsAvailable.
 */
using System;
using System.IO;

using SMath.Manager;

namespace TextRegionUtilities
{
	public static class GlobalEnvironment
	{
		static readonly Guid WriterRegionGuid = new Guid("5922d677-323f-4327-8c68-be902d8339ad");
		static readonly Version MinWriterRegionVersion = new Version(0, 3, 5800);
		
		public static bool WriterRegionIsAvailable = false;
		public static bool IsSearchReplaceFormOpen = false;

		public static void CheckWRA()
		{
			// Cleared first so a missing, disabled or too-old plugin leaves false; the version
			// test is strict, so exactly 0.3.5800 does not qualify.
			WriterRegionIsAvailable = false;
			SMath.Manager.PluginInfo info;
			if (PluginsManager.IsPluginInstalled(WriterRegionGuid, out info))
				if (info.Enabled)
					if (info.Info.Version > MinWriterRegionVersion)
						WriterRegionIsAvailable = true;
		}
		
		public static string CreateRelativePath(string root, string target)
		{
			if (String.IsNullOrEmpty(root))
				return target;

			if (String.IsNullOrEmpty(target))
				throw new ArgumentNullException("target");

			var rootUri = new Uri(root);
			var targetUri = new Uri(target);

			if (rootUri.Scheme != targetUri.Scheme)
				return target; // path can't be made relative.

			string relativePath = Uri.UnescapeDataString(rootUri.MakeRelativeUri(targetUri).ToString());

			// MakeRelativeUri yields an empty string when target equals root, so the target's file
			// name is used instead.
			if (String.IsNullOrEmpty(relativePath) && targetUri.IsFile)
				relativePath = Path.GetFileName(targetUri.LocalPath);

			if (targetUri.Scheme.ToUpperInvariant().Equals("FILE"))
				relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

			return relativePath; 
		}
	}
}
