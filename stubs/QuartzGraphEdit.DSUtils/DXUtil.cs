// Stand-in for DXUtil of the DirectShow sample helpers (QuartzGraphEdit.DSUtils), which can't be
// had here: only FindMediaFile, which DidjEdit calls before it opens a sound.
using System.IO;

namespace QuartzGraphEdit.DSUtils
{
	public sealed class DXUtil
	{
		private DXUtil() { }

		/// <summary>
		/// Path of a media file: first in the given folder, then as given (relative to the
		/// current folder). A file found in neither throws FileNotFoundException.
		/// </summary>
		public static string FindMediaFile(string path, string filename)
		{
			if (!string.IsNullOrEmpty(filename))
			{
				string dansDossier = Path.Combine(path ?? "", filename);
				if (File.Exists(dansDossier))
					return dansDossier;
				if (File.Exists(filename))
					return Path.GetFullPath(filename);
			}
			throw new FileNotFoundException("Could not find this file in the media folder", filename);
		}
	}
}
