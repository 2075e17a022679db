using System.IO;
using System.Text;

namespace Dbasic {
	/// <summary>
	/// A file opened by the program and kept in htStreams until it is closed.
	/// </summary>
	public interface IStream {
		void Close();
	}

	public class CStreamReader : StreamReader, IStream {
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) { }
	}

	public class CStreamWriter : StreamWriter, IStream {
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) { }
	}

	public class CStreamRandom : FileStream, IStream {
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) { }
	}
}
