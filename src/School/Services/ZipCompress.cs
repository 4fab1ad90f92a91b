/*
 * Compresses one file into another as a single GZip stream and restores it. File.Create overwrites
 * any existing target.
 */
using System.IO;
using System.IO.Compression;

namespace School.Services
{
    public static class ZipCompress
    {
        public static void Compress(string source, string target)
        {
            using (FileStream input = File.OpenRead(source))
            using (GZipStream output = new GZipStream(File.Create(target), CompressionMode.Compress))
                input.CopyTo(output);
        }

        public static void Decompress(string source, string target)
        {
            using (GZipStream input = new GZipStream(File.OpenRead(source), CompressionMode.Decompress))
            using (FileStream output = File.Create(target))
                input.CopyTo(output);
        }
    }
}
