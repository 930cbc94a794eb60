/*
 * Computes MD5, SHA-256 and CRC checksums of bitmaps, byte arrays, strings and streams, and checks
 * hash strings for length and pattern. Each MD5 and SHA-256 entry point creates a fresh algorithm
 * object and disposes it when done. The input bytes pass through ComputeHashBytes, and ToHexString
 * turns the digest into lowercase text. Each public hashing method catches its own failures, hands
 * the exception to VITc and returns an empty result or false instead of rethrowing. As a result,
 * most string-returning hashes give "" both for null input and for an error. The CRC methods
 * rebuild their lookup tables on every call and keep no state between calls.
 */
using DirectNCore;
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Hashing
{
  public abstract class HashGenerator
  {
    private static HashGenerator sharedInstance;

    /// <summary>
    /// Hashes the bytes that ImageConverter produces for the bitmap, which are the encoded image,
    /// so the hash depends on the image's stored format and not only on its pixels. If the
    /// conversion gives no byte array, the 'as' cast yields null and ComputeHashBytes hashes an
    /// empty array instead.
    /// </summary>
    public static string GetHashMD5( System.Drawing.Bitmap bitmap )
    {
      try
      {
        if ( bitmap == null )
          return "";
        using ( MD5 instance = MD5.Create() )
          return HashGenerator.ToHexString( instance, new System.Drawing.ImageConverter().ConvertTo( bitmap, typeof (byte[]) ) as byte[] );
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( -364667116 >> 3 ^ -2009892794 ^ BnLs.inLf.pn4Q.cn4i ), InH5.AnHh.KnQX( ~-1914128872 ^ 1548781571 ^ BnLs.inLf.pn4Q.bn42 ), 28 );
        return "";
      }
    }

    /// <summary>
    /// An empty array is hashed normally, while null returns an empty string without creating an
    /// MD5 object.
    /// </summary>
    public static string GetHashMD5( byte[] data )
    {
      try
      {
        if ( data == null )
          return "";
        MD5 instance = MD5.Create();
        try
        {
          return HashGenerator.ToHexString( instance, data );
        }
        finally
        {
          instance?.Dispose();
        }
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( unchecked( -1702607780 - 365030530 ) ^ -2092803 ^ BnLs.inLf.pn4Q.rnWv ), InH5.AnHh.KnQX( 1163787770 << 6 ^ 423766162 ^ BnLs.inLf.pn4Q.TnWW ), 48 );
        return "";
      }
    }

    /// <summary>
    /// A null encoding makes GetBytes throw, which ends in the catch and returns "". The same text
    /// hashes differently under different encodings; for example, "A" is one byte in UTF-8 but two
    /// in UTF-16.
    /// </summary>
    public static string GetHashMD5( string text, System.Text.Encoding encoding )
    {
      try
      {
        if ( text == null )
          return "";
        MD5 instance = MD5.Create();
        try
        {
          return HashGenerator.ToHexString( instance, encoding.GetBytes( text ) );
        }
        finally
        {
          instance?.Dispose();
        }
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( -252404653 ^ -1576044190 ^ BnLs.inLf.pn4Q.Wn4R ), InH5.AnHh.KnQX( 590266369 ^ 1945677674 ^ BnLs.inLf.pn4Q.UnWX ), 67 );
        return "";
      }
    }

    /// <summary>
    /// Returns the raw 16-byte digest rather than hex text. Null input and any failure both give a
    /// zero-length array, never null.
    /// </summary>
    public static byte[] GetHashMd5AsByteArray( byte[] data )
    {
      try
      {
        if ( data == null )
          return new byte[ 0 ];
        MD5 instance = MD5.Create();
        try
        {
          return HashGenerator.ComputeHashBytes( instance, data );
        }
        finally
        {
          instance?.Dispose();
        }
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( -1286345664 >> 1 ^ -178221795 ^ BnLs.inLf.pn4Q.knWf ), InH5.AnHh.KnQX( ~-2047566632 ^ 19721446 ^ BnLs.inLf.pn4Q.WnLy ), 86 );
        return new byte[ 0 ];
      }
    }

    /// <summary>
    /// Uses the same ImageConverter step as the MD5 bitmap overload, with SHA-256 as the algorithm.
    /// </summary>
    public static string GetHashSHA256( System.Drawing.Bitmap bitmap )
    {
      try
      {
        if ( bitmap == null )
          return "";
        using ( SHA256 instance = SHA256.Create() )
          return HashGenerator.ToHexString( instance, new System.Drawing.ImageConverter().ConvertTo( bitmap, typeof (byte[]) ) as byte[] );
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( ~-1843635351 ^ 1156754453 ^ BnLs.inLf.pn4Q.jn4w ), InH5.AnHh.KnQX( 1129887134 ^ 1132507114 ^ BnLs.inLf.pn4Q.FnWl ), 110 );
        return "";
      }
    }

    public static string GetHashSHA256( byte[] data )
    {
      try
      {
        if ( data == null )
          return "";
        using ( SHA256 instance = SHA256.Create() )
          return HashGenerator.ToHexString( instance, data );
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( -1387356864 ^ -697509087 ^ BnLs.inLf.pn4Q.rnWv ), InH5.AnHh.KnQX( 994190425 << 6 ^ -1130361973 ^ BnLs.inLf.pn4Q.Pn4q ), 130 );
        return "";
      }
    }

    public static string GetHashSHA256( string text, System.Text.Encoding encoding )
    {
      try
      {
        if ( text == null )
          return "";
        SHA256 instance = SHA256.Create();
        try
        {
          return HashGenerator.ToHexString( instance, encoding.GetBytes( text ) );
        }
        finally
        {
          instance?.Dispose();
        }
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( ~1619615880 ^ -1473316345 ^ BnLs.inLf.pn4Q.InWD ), InH5.AnHh.KnQX( -276942087 ^ -668576041 ^ BnLs.inLf.pn4Q.InWD ), 149 );
        return "";
      }
    }

    /// <summary>
    /// The SeekToBeginning flag is passed only when seekToBeginning is true. The stream content
    /// comes back as one array and is hashed in a single call, so the whole content is held in
    /// memory. There is no null check here; any exception from reading or hashing is logged and
    /// gives "".
    /// </summary>
    public static string GetHashSHA256( System.IO.Stream stream, bool seekToBeginning )
    {
      try
      {
        ElvoRio.BFPublicEnums.ReadToEndOfStreamFlagsEnum flags = ElvoRio.BFPublicEnums.ReadToEndOfStreamFlagsEnum.None;
        if ( seekToBeginning )
          flags = ElvoRio.BFPublicEnums.ReadToEndOfStreamFlagsEnum.SeekToBeginning;
        byte[] hashData = nML.bMQ.ReadToEndOfStreamTHROWS( stream, flags, 1048576, 0 );
        using ( SHA256 instance = SHA256.Create() )
          return HashGenerator.ToHexString( instance, hashData );
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( unchecked( -1702607780 - 365030530 ) ^ -1258452820 ^ BnLs.inLf.pn4Q.Un4d ), InH5.AnHh.KnQX( -1387356864 ^ -342882465 ^ BnLs.inLf.pn4Q.Yn4U ), 171 );
        return "";
      }
    }

    /// <summary>
    /// BitConverter.ToString writes each byte as two uppercase hex digits joined by hyphens; for
    /// example, {0xAB, 0x01} gives "AB-01". Every occurrence of the KnQX string is then replaced
    /// with nothing, and the result is lowercased.
    /// </summary>
    internal static string ToHexString( HashAlgorithm algorithm, byte[] data )
    {
      return System.BitConverter.ToString( HashGenerator.ComputeHashBytes( algorithm, data ) ).Replace( InH5.AnHh.KnQX( unchecked( -1702607780 - 365030530 ) ^ -109164373 ^ BnLs.inLf.pn4Q.Wn4G ), "" ).ToLowerInvariant();
    }

    /// <summary>
    /// Treats null as an empty array, so a null arriving here, such as from a failed cast, yields
    /// the digest of zero bytes rather than an exception. The caller creates and disposes the
    /// algorithm.
    /// </summary>
    private static byte[] ComputeHashBytes( HashAlgorithm algorithm, byte[] data )
    {
      if ( data == null )
        data = new byte[ 0 ];
      return algorithm.ComputeHash( data );
    }

    /// <summary>
    /// Returns true only for a non-null string of exactly 32 characters that also matches the KnQX
    /// pattern, tested case-insensitively. Null, any other length, and any exception from building
    /// or running the regex all give false. The regex is built anew on each call that passes the
    /// length test.
    /// </summary>
    public static bool UIjd( string hash )
    {
      bool result;
      try
      {
        if ( hash == null )
          result = false;
        else if ( hash.Length != 32 )
          result = false;
        else
          result = new System.Text.RegularExpressions.Regex( InH5.AnHh.KnQX( 1982361036 ^ 1175958232 ^ BnLs.inLf.pn4Q.Un4d ), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ).IsMatch(hash);
      }
      catch
      {
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Applies the same checks as UIjd, but for exactly 64 characters and with its own pattern.
    /// </summary>
    public static bool sIjX( string hash )
    {
      bool result;
      try
      {
        if ( hash == null || hash.Length != 64 )
          result = false;
        else
          result = new System.Text.RegularExpressions.Regex( InH5.AnHh.KnQX( -1969844227 ^ -1233633279 ^ 629719627 ^ BnLs.inLf.pn4Q.cnWU ), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline ).IsMatch(hash);
      }
      catch
      {
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Every path without an exception returns true, so the flag signals only a caught exception.
    /// Null and empty text both give 0 before any table is built.
    /// </summary>
    public static bool GetHashCRC32( string text, out uint crcValue )
    {
      try
      {
        if ( text == null )
        {
          crcValue = 0U;
          return true;
        }
        if ( text.Length == 0 )
        {
          crcValue = 0U;
          return true;
        }
        // Each of the 256 entries starts as its own index and goes through eight rounds of
        // shifting right by one. The constant is xored in only when the bit shifted out was 1.
        uint[] numArray = new uint[ 256 ];
        for ( uint index = 0; index < numArray.Length; ++index )
        {
          uint num = index;
          for ( uint index1 = 8; index1 > 0U; --index1 )
            num = ( num & 1U ) != 1U ? num >> 1 : num >> 1 ^ 3988292384U;
          numArray[ ( int ) index ] = num;
        }
        // Encoding.Unicode is UTF-16 little-endian, so each char adds two bytes; for example, "A"
        // becomes 0x41, 0x00. The checksum therefore differs from one taken over the UTF-8 bytes
        // of the same text.
        byte[] bytes = Encoding.Unicode.GetBytes(text);
        crcValue = uint.MaxValue;
        // Starting from all ones, each byte selects a table entry by xoring with the low byte of
        // the running value. For example, a first byte of 0x41 gives index 0xFF ^ 0x41 = 0xBE, and
        // that entry is xored with the running value shifted right by 8.
        for ( int index = 0; index < bytes.Length; ++index )
          crcValue = numArray[ ( ( int ) crcValue ^ ( int ) bytes[ index ] ) & (int) byte.MaxValue ] ^ crcValue >> 8;
        // The final inversion is part of the returned value; leaving it out would change every
        // checksum.
        crcValue ^= uint.MaxValue;
        return true;
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( unchecked( -1062859103 - 1971209275 ) ^ 468821009 ^ BnLs.inLf.pn4Q.UnWX ), InH5.AnHh.KnQX( -1969844227 ^ -1233633279 ^ 182541886 ^ BnLs.inLf.pn4Q.znWL ), 51 );
        crcValue = 0U;
        return false;
      }
    }

    /// <summary>
    /// Delegates to the range overload over the whole array. Null is turned into an exception so
    /// that it is logged here and returns false with crcValue 0. A failure inside the range
    /// overload is already logged there and comes back as false.
    /// </summary>
    public static bool GetHashCRC64( byte[] data, out ulong crcValue )
    {
      try
      {
        if ( data == null )
          throw new System.Exception( InH5.AnHh.KnQX( 2040121207 ^ -1944769577 ^ BnLs.inLf.pn4Q.hnWd ) );
        return HashGenerator.GetHashCRC64( data, 0, data.Length, out crcValue );
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( -1213342038 ^ -863003881 ^ BnLs.inLf.pn4Q.rnWv ), InH5.AnHh.KnQX( -745913582 ^ -1326862944 ^ BnLs.inLf.pn4Q.LnLm ), 19 );
        crcValue = 0UL;
        return false;
      }
    }

    /// <summary>
    /// indexStart and length are not checked up front. A negative start or a range past the end of
    /// the array throws inside the loop, is caught, and gives false with crcValue 0. A length of 0
    /// returns true with crcValue left at all ones, since no final inversion follows the loop.
    /// </summary>
    public static bool GetHashCRC64( byte[] data, int indexStart, int length, out ulong crcValue )
    {
      try
      {
        if ( data == null )
          throw new System.Exception( InH5.AnHh.KnQX( -1174508374 ^ -1577657865 ^ BnLs.inLf.pn4Q.tnLM ) );
        ulong[] numArray = new ulong[ 256 ];
        for ( ulong index = 0; index < 256UL; ++index )
        {
          ulong num = index;
          for ( int index1 = 0; index1 < 8; ++ index1 )
            num = ( uint ) ( int ) num % 2U == 0U ? num >> 1 : num >> 1 ^ 337193007463795264UL ^ 7205759403792793600UL;
          numArray[ ( int ) index ] = num;
        }
        crcValue = ulong.MaxValue;
        // Takes the same table step as the CRC-32 loop, masking the low byte as a ulong.
        for ( int index = indexStart; index < indexStart + length; ++index )
          crcValue = numArray[ ( crcValue ^ ( ulong ) data[ index ] ) & ( (ulong) byte.MaxValue ) ] ^ crcValue >> 8;
        return true;
      }
      catch ( System.Exception ex )
      {
        dITI.wITl.VITc( "", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX( -476038363 ^ -350073784 ^ BnLs.inLf.pn4Q.NnL8 ), InH5.AnHh.KnQX( 2039977383 ^ 364808714 ^ BnLs.inLf.pn4Q.Pn4q ), 50 );
        crcValue = 0UL;
        return false;
      }
    }

    internal static bool HasNoInstance()
    {
      return HashGenerator.sharedInstance == null;
    }

    internal static HashGenerator GetInstance()
    {
      return HashGenerator.sharedInstance;
    }
  }
}
