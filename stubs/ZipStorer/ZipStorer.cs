// Stand-in for the ZipStorer class (not served here; global namespace, as the program uses it):
// creates, reads and extracts real zip files through System.IO.Compression's ZipArchive.
// ZipArchive keeps no archive or entry comment, so the comments given are not stored.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

public class ZipStorer
{
    public enum Compression
    {
        Deflate
    }

    public class ZipFileEntry
    {
        internal ZipArchiveEntry Entry;

        public string FilenameInZip => Entry.FullName;
    }

    private readonly ZipArchive archive;

    private ZipStorer(string filename, ZipArchiveMode mode)
    {
        var stream = new FileStream(filename, mode == ZipArchiveMode.Create ? FileMode.Create : FileMode.Open,
            mode == ZipArchiveMode.Create ? FileAccess.ReadWrite : FileAccess.Read);
        try
        {
            archive = new ZipArchive(stream, mode);
        }
        catch
        {
            // Not a zip file: let go of it, so the caller can read it another way.
            stream.Dispose();
            throw;
        }
    }

    public static ZipStorer Create(string filename, string comment)
    {
        return new ZipStorer(filename, ZipArchiveMode.Create);
    }

    public static ZipStorer Open(string filename, FileAccess access)
    {
        return new ZipStorer(filename, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update);
    }

    public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
    {
        ZipArchiveEntry entry = archive.CreateEntry(filenameInZip.Replace('\\', '/'), CompressionLevel.Optimal);
        using (Stream target = entry.Open())
        using (Stream source = File.OpenRead(pathname))
        {
            source.CopyTo(target);
        }
    }

    public List<ZipFileEntry> ReadCentralDir()
    {
        List<ZipFileEntry> result = new List<ZipFileEntry>();
        foreach (ZipArchiveEntry entry in archive.Entries)
        {
            result.Add(new ZipFileEntry { Entry = entry });
        }
        return result;
    }

    /// <summary>Extracts the entry to the file named, making its folder where it is missing.
    /// A folder entry only makes the folder.</summary>
    public bool ExtractFile(ZipFileEntry zfe, string filename)
    {
        string dir = Path.GetDirectoryName(filename);
        if (dir.Length > 0)
        {
            Directory.CreateDirectory(dir);
        }
        if (zfe.Entry.Name.Length == 0)
        {
            Directory.CreateDirectory(filename);
            return true;
        }
        using (Stream source = zfe.Entry.Open())
        using (Stream target = File.Create(filename))
        {
            source.CopyTo(target);
        }
        return true;
    }

    public void Close()
    {
        archive.Dispose();
    }
}
