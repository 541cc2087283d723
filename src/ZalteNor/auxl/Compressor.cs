/*
 * Round-trips text through gzip. CompressString gzips the UTF-8 bytes into memory and returns them
 * as Base64, and DecompressString decodes the Base64 before Unzip inflates the bytes and reads
 * them back as UTF-8.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ZalteNor.auxl
{
    /// <summary>
    /// Gzip of UTF-8 text, stored as Base64 (so it never starts with "31;" or "&lt;?xml").
    /// </summary>
    public static class Compressor
    {
        public static string CompressString(string text)
        {
            using (var ms = new MemoryStream())
            {
                // The GZipStream has to be disposed before ms.ToArray below, because disposing it
                // writes the final block and the gzip footer; reading the buffer any earlier would
                // return an incomplete stream.
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    var bytes = Encoding.UTF8.GetBytes(text ?? "");
                    gz.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DecompressString(string compressedText)
        {
            return Unzip(Convert.FromBase64String(compressedText));
        }

        public static string Unzip(byte[] bytes)
        {
            using (var input = new MemoryStream(bytes))
            using (var gz = new GZipStream(input, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                gz.CopyTo(output);
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }
    }
}
