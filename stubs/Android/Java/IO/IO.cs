// Stand-in for java.io and java.nio.channels: File over the host's file system, byte streams, file channels, and IO exceptions.
using System.IO;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public File(string parent, string child) : this(System.IO.Path.Combine(parent, child)) { }
        public string AbsolutePath { get; }
        /// <summary>
        /// Gives the absolute path here, whereas Java's getPath keeps the path as it was given.
        /// </summary>
        public string Path => AbsolutePath;
        public bool Exists() { return System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath); }
        /// <summary>
        /// Unlike Java, missing parent folders are created too, so Mkdir and Mkdirs do the same
        /// here.
        /// </summary>
        public bool Mkdir() { if (Exists()) return false; Directory.CreateDirectory(AbsolutePath); return true; }
        public bool Mkdirs() { return Mkdir(); }
        public bool Delete()
        {
            if (System.IO.File.Exists(AbsolutePath)) { System.IO.File.Delete(AbsolutePath); return true; }
            if (Directory.Exists(AbsolutePath) && Directory.GetFileSystemEntries(AbsolutePath).Length == 0) { Directory.Delete(AbsolutePath); return true; }
            return false;
        }
        public override string ToString() { return AbsolutePath; }
    }

    public class FileDescriptor : Java.Lang.Object
    {
        public FileDescriptor(string path) { Path = path; }
        internal string Path { get; }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public abstract class InputStream : Java.Lang.Object
    {
        protected Stream Stream;
        // Returns -1 at the end, as Java does.
        public int Read(byte[] buffer) { int n = Stream.Read(buffer, 0, buffer.Length); return n == 0 ? -1 : n; }
        public void Close() { Stream.Dispose(); }
        public override void Dispose() { Stream?.Dispose(); }
        public Java.Nio.Channels.FileChannel Channel => new Java.Nio.Channels.FileChannel(Stream);
    }

    public abstract class OutputStream : Java.Lang.Object
    {
        protected Stream Stream;
        // Java opens files without locking them.
        internal const FileShare Shared = FileShare.ReadWrite | FileShare.Delete;
        public void Write(byte[] buffer, int offset, int count) { Stream.Write(buffer, offset, count); }
        public void Close() { Stream.Dispose(); }
        public override void Dispose() { Stream?.Dispose(); }
        public Java.Nio.Channels.FileChannel Channel => new Java.Nio.Channels.FileChannel(Stream);
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(File file)
        {
            if (!System.IO.File.Exists(file.AbsolutePath)) throw new FileNotFoundException(file.AbsolutePath);
            Stream = new FileStream(file.AbsolutePath, FileMode.Open, FileAccess.Read, OutputStream.Shared);
        }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(FileDescriptor fd) : this(fd.Path) { }
        public FileOutputStream(File file) : this(file.AbsolutePath) { }
        public FileOutputStream(string path) { Stream = new FileStream(path, FileMode.Create, FileAccess.Write, Shared); }
    }
}

namespace Java.Nio.Channels
{
    public class FileChannel : Java.Lang.Object
    {
        readonly Stream stream;
        internal FileChannel(Stream stream) { this.stream = stream; }
        public long Size() { return stream.Length; }
        /// <summary>
        /// Unlike Java, src is read from its start rather than its current position, and this
        /// channel's own position moves, which Java leaves unchanged.
        /// </summary>
        public long TransferFrom(FileChannel src, long position, long count)
        {
            src.stream.Position = 0;
            stream.Position = position;
            var buffer = new byte[81920];
            long done = 0;
            int n;
            while (done < count && (n = src.stream.Read(buffer, 0, (int)System.Math.Min(buffer.Length, count - done))) > 0) { stream.Write(buffer, 0, n); done += n; }
            return done;
        }
        public void Close() { stream.Dispose(); }
    }
}
