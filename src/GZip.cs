/*
 * Compresses and decompresses whole byte arrays in gzip format in memory, using SharpZipLib
 * streams over MemoryStream buffers.
 */
using System.IO;
using ICSharpCode.SharpZipLib.GZip;

/// <summary>
/// gzip的压缩和解压缩，很好用
/// </summary>
public class GZip
{
    public GZip()
    {

    }

    public static byte[] zip( byte[] data )
    {
        var stream = new MemoryStream();
        var write = new GZipOutputStream( stream );
        write.Write( data, 0, data.Length );
        // Closing before ToArray finishes the gzip stream, so the array holds the full compressed
        // data.
        write.Close();
        return stream.ToArray();
    }

    public static byte[] unzip( byte[] press )
    {
        var read = new GZipInputStream( new MemoryStream( press ) );
        var memoryStream = new MemoryStream();
        int count = 0;
        var buffer = new byte[ 4096 ];
        // Reads in 4096-byte chunks until Read returns 0.
        while( ( count = read.Read( buffer, 0, buffer.Length ) ) != 0 )
        {
            memoryStream.Write( buffer, 0, count );
        }
        return memoryStream.ToArray();
    }
}
