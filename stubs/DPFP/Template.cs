// Stand-in for the fingerprint reader's SDK: only the template members that wfDALVORA calls.
// No capture, enrollment or matching.
using System.IO;

namespace DPFP
{
    /// <summary>
    /// A fingerprint template: the bytes read from a stream and their count.
    /// </summary>
    public class Template
    {
        public byte[] Bytes { get; }
        public int Size { get { return Bytes.Length; } }

        public Template(Stream stream)
        {
            MemoryStream memoria = new MemoryStream();
            stream.CopyTo(memoria);
            Bytes = memoria.ToArray();
        }
    }
}
