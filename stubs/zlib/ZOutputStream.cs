// Stand-in for zlib.NET's ZOutputStream (not served here): made with only the output stream, it
// inflates the zlib data written to it and writes the inflated bytes on to that stream at once.
// The work is handed on to DotNetZip's ZlibStream in decompress mode.
using System.IO;
using Ionic.Zlib;

namespace zlib
{
    public class ZOutputStream : ZlibStream
    {
        public ZOutputStream(Stream output)
            : base(output, CompressionMode.Decompress)
        {
        }
    }
}
