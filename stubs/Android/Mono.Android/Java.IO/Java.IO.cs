// Stand-in for Mono.Android (plain host stand-in): Java.IO (File over the host file system, streams, IO exceptions).
using System;
using System.Linq;
using Android.Runtime;

namespace Java.IO
{
    public interface ISerializable : IJavaObject
    {
    }

    public interface ICloseable : IJavaObject
    {
        void Close();
    }

    public class File : Java.Lang.Object, ISerializable, Java.Lang.IComparable
    {
        public static readonly string Separator = "/";

        readonly string path;

        public File(string pathname)
        {
            path = pathname ?? string.Empty;
        }

        public File(string parent, string child) : this(Combine(parent, child))
        {
        }

        public File(File parent, string child) : this(Combine(parent?.path, child))
        {
        }

        static string Combine(string parent, string child)
        {
            if (string.IsNullOrEmpty(parent))
                return child;
            return parent.TrimEnd('/') + "/" + child;
        }

        public string Path { get { return path; } }
        public string AbsolutePath { get { return System.IO.Path.GetFullPath(path); } }
        /// <summary>
        /// Only normalizes the path and trims a trailing slash; Java's getCanonicalPath also
        /// resolves symbolic links.
        /// </summary>
        public string CanonicalPath { get { return System.IO.Path.GetFullPath(path).TrimEnd('/'); } }
        public string Name { get { return System.IO.Path.GetFileName(path.TrimEnd('/')); } }
        /// <summary>
        /// Taken from the absolute path, so new File("a") has the working directory as its parent;
        /// Java's getParent works on the path string alone and gives null there.
        /// </summary>
        public string Parent { get { return System.IO.Path.GetDirectoryName(AbsolutePath.TrimEnd('/')); } }
        public File ParentFile { get { return Parent == null ? null : new File(Parent); } }
        public bool IsDirectory { get { return System.IO.Directory.Exists(path); } }
        public bool IsFile { get { return System.IO.File.Exists(path); } }

        public bool Exists() { return IsFile || IsDirectory; }
        /// <summary>
        /// Both only test whether the path exists; Java checks access rights.
        /// </summary>
        public bool CanRead() { return Exists(); }
        public bool CanWrite() { return Exists(); }

        public bool Mkdir()
        {
            if (Exists())
                return false;
            // CreateDirectory also makes missing parents, so Mkdir acts like Mkdirs here; Java's
            // mkdir fails when the parent is missing.
            System.IO.Directory.CreateDirectory(path);
            return true;
        }

        public bool Mkdirs() { return Mkdir(); }

        public bool CreateNewFile()
        {
            if (Exists())
                return false;
            System.IO.File.WriteAllBytes(path, new byte[0]);
            return true;
        }

        public bool Delete()
        {
            if (IsFile)
            {
                System.IO.File.Delete(path);
                return true;
            }
            if (IsDirectory && !System.IO.Directory.EnumerateFileSystemEntries(path).Any())
            {
                System.IO.Directory.Delete(path);
                return true;
            }
            return false;
        }

        public long Length() { return IsFile ? new System.IO.FileInfo(path).Length : 0; }

        public long LastModified()
        {
            return Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(path)).ToUnixTimeMilliseconds() : 0;
        }

        public File[] ListFiles()
        {
            if (!IsDirectory)
                return null;
            return System.IO.Directory.GetFileSystemEntries(path).Select(p => new File(p)).ToArray();
        }

        public string[] List()
        {
            return ListFiles()?.Select(f => f.Name).ToArray();
        }

        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            var dir = directory?.path ?? System.IO.Path.GetTempPath();
            System.IO.Directory.CreateDirectory(dir);
            // The prefix is not checked; Java throws IllegalArgumentException for one shorter than
            // three characters.
            var file = new File(dir, prefix + Guid.NewGuid().ToString("N") + (suffix ?? ".tmp"));
            file.CreateNewFile();
            return file;
        }

        public static File CreateTempFile(string prefix, string suffix)
        {
            return CreateTempFile(prefix, suffix, null);
        }

        public int CompareTo(Java.Lang.Object o) { return string.CompareOrdinal(path, (o as File)?.path); }

        public override string ToString() { return path; }
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }

    public class DataOutputStream : Java.Lang.Object
    {
        readonly System.IO.Stream stream;
        public DataOutputStream(System.IO.Stream stream) { this.stream = stream; }
        public void WriteBytes(string s) { foreach (var c in s) stream.WriteByte((byte)c); }
        public void Flush() { stream.Flush(); }
    }

    public class DataInputStream : Java.Lang.Object
    {
        readonly System.IO.StreamReader reader;
        public DataInputStream(System.IO.Stream stream) { reader = new System.IO.StreamReader(stream); }
        public string ReadLine() { return reader.ReadLine(); }
    }

    public abstract class Writer : Java.Lang.Object, ICloseable
    {
        protected Writer() { }
        protected Writer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract void Write(char[] buf, int offset, int count);
        public virtual void Write(string str) { Write(str.ToCharArray(), 0, str.Length); }
        public abstract void Flush();
        public abstract void Close();
    }

    public abstract class Reader : Java.Lang.Object, ICloseable
    {
        protected Reader() { }
        protected Reader(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public abstract int Read(char[] buf, int offset, int count);
        public abstract void Close();
    }

    public class InputStream : Java.Lang.Object, ICloseable
    {
        public virtual void Close() { }
    }

    public class OutputStream : Java.Lang.Object, ICloseable
    {
        public virtual void Close() { }
    }
}
