// Stand-in for the OrganicBit.Zip library, which can't be had here: the writer, reader and entry
// that Util calls, handing the work on to System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

namespace OrganicBit.Zip
{
	/// <summary>
	/// One file of an archive.
	/// </summary>
	public class ZipEntry
	{
		public ZipEntry(string name)
		{
			Name = name;
			ModifiedTime = DateTime.Now;
		}

		public string Name { get; private set; }
		public DateTime ModifiedTime { get; set; }
		/// <summary>Kept on the entry only: System.IO.Compression of .NET Framework writes no entry comment.</summary>
		public string Comment { get; set; }
		public bool IsDirectory { get { return Name.EndsWith("/") || Name.EndsWith("\\"); } }
	}

	/// <summary>
	/// An open archive and the data stream of its current entry.
	/// </summary>
	public abstract class ZipBase
	{
		protected readonly ZipArchive archive;
		protected Stream courant;

		protected ZipBase(ZipArchive archive)
		{
			this.archive = archive;
		}

		public void Close()
		{
			FermerEntree();
			archive.Dispose();
		}

		protected void FermerEntree()
		{
			if (courant != null)
			{
				courant.Dispose();
				courant = null;
			}
		}
	}

	/// <summary>
	/// Writes an archive: AddEntry starts an entry, Write fills it, Close ends the archive.
	/// </summary>
	public class ZipWriter : ZipBase
	{
		public ZipWriter(string fileName) : base(new ZipArchive(File.Create(fileName), ZipArchiveMode.Create))
		{
		}

		public void AddEntry(ZipEntry entry)
		{
			FermerEntree();
			ZipArchiveEntry e = archive.CreateEntry(entry.Name);
			e.LastWriteTime = entry.ModifiedTime;
			courant = e.Open();
		}

		public void Write(byte[] buffer, int index, int count)
		{
			courant.Write(buffer, index, count);
		}
	}

	/// <summary>
	/// Reads an archive entry by entry: MoveNext goes to the next one, Read reads its data.
	/// </summary>
	public class ZipReader : ZipBase
	{
		private int numero = -1;

		public ZipReader(string fileName) : base(new ZipArchive(File.OpenRead(fileName), ZipArchiveMode.Read))
		{
		}

		public ZipEntry Current { get; private set; }

		public bool MoveNext()
		{
			FermerEntree();
			if (++numero >= archive.Entries.Count)
			{
				Current = null;
				return false;
			}
			ZipArchiveEntry e = archive.Entries[numero];
			Current = new ZipEntry(e.FullName);
			Current.ModifiedTime = e.LastWriteTime.LocalDateTime;
			courant = e.Open();
			return true;
		}

		public int Read(byte[] buffer, int index, int count)
		{
			return courant == null ? 0 : courant.Read(buffer, index, count);
		}
	}
}
