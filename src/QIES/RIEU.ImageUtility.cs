/*
 * Helpers for System.Drawing bitmaps: swapping exact colours, checking whether a bitmap still
 * holds a native handle, measuring and trimming transparent or single-colour borders, and reading
 * an image's size from a file or stream. The padding overloads fill small scan and result structs
 * through the Measure helpers, and the trim methods crop by drawing the remaining inner rectangle
 * into a new 32bpp ARGB bitmap. GetImageSize tries a header-only reader first and loads the full
 * image only when that fails and the caller allows it. Most methods log failures and return null,
 * false or default values.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BFClientTools.BFPublicEnums;

using HandlesExceptionsAttribute = QIES.LogExcMethodAttribute;
using ObjectConversion;
using PathChecks;
using qMW;

namespace QIES
{
	public static partial class RIEU
	{
		[HandlesExceptions]
		public static Bitmap ReplaceBitmapColour( Bitmap image , Color[] coloursMatch , Color colourReplace , string reason )
		{
			try {
				if( image == null )
					throw ( new Exception( TextResources.Strings.Get( 1821438936 , -1527135148 ) ) );
				if( coloursMatch == null )
					throw ( new Exception( TextResources.Strings.Get( 1912447974 , 1652044968 ) ) );

				// Pixels are read from image below, not from nre, so a replaced pixel is never
				// matched again. For example, swapping red for blue and then matching blue in the
				// same array still tests the original pixel's colour.
				Bitmap nre = GetBitmapFromBitmapARGB32THROWS( false , image , BFImageColourModeEnum.Normal );

				for( int y = 0 ; y < nre.Height ; y++ ) {
					for( int x = 0 ; x < nre.Width ; x++ ) {
						// GetPixel/SetPixel run once per pixel for each entry in coloursMatch, so
						// cost grows with width × height × match count. An empty array returns nre
						// with no pixels replaced. Duplicate entries only repeat the same SetPixel
						// call.
						Color c = image.GetPixel( x , y );
						for( int i = 0 ; i < coloursMatch.Length ; i++ )
							if( c.ToArgb() == coloursMatch[ i ].ToArgb() )
								nre.SetPixel( x , y , colourReplace );
					}
				}

				return ( nre );
			} catch( Exception ex ) {
				// Any failure, including a null argument thrown above, is logged with the caller's
				// reason appended, and the method falls through to return null.
				Logging.Log.Write( TextResources.Strings.Get( 2005298032 , 1890733120 ) + reason , ex , BFLogModeEnum.InfoUnlessExceptionThenFail , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( -1983008899 , 782551437 ) , TextResources.Strings.Get( -1731350722 , -798321820 ) , LOGLINE: 959 );
			}
			return ( null );
		}
		[HandlesExceptions]
		public static bool IsBitmapInvalid( Bitmap bitmap , bool throwIfInvalid )
		{
			try {
				// Returns true when the bitmap is invalid and false when it is usable. A null
				// bitmap counts as invalid.
				if( bitmap == null ) { if( throwIfInvalid ) { throw ( new Exception( TextResources.Strings.Get( 1464870814 , 527141690 ) ) ); } return ( true ); }
				// A non-zero native handle is the only test that marks a bitmap as valid.
				if( GetNativeImageHandle( bitmap ) != IntPtr.Zero ) return ( false );
				if( !throwIfInvalid ) return ( true );
				throw ( new Exception( TextResources.Strings.Get( 2128409294 , 1267497884 ) ) );
			} catch { if( throwIfInvalid ) throw ( new Exception( TextResources.Strings.Get( -1132836767 , -1078622111 ) ) ); return ( true ); }
		}
		[HandlesExceptions]
		public static IntPtr GetNativeImageHandle( this Bitmap bitmap )
		{
			try {
				if( bitmap == null )
					return ( IntPtr.Zero );

				// Reads an instance field of Bitmap by a name held in the string resources, using
				// reflection. A missing field or a null value gives IntPtr.Zero.
				System.Reflection.FieldInfo field = typeof( Bitmap ).GetField( TextResources.Strings.Get( -1226306530 , -1425009233 ) , System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public ); if( field == null ) return ( IntPtr.Zero ); object oa = field.GetValue( bitmap ); if( oa == null ) return ( IntPtr.Zero );
				if( oa.ToString() == null )
					return ( IntPtr.Zero );
				// A field value whose text form equals the resource string (ordinal,
				// case-insensitive) also counts as no handle.
				if( oa.ToString().EqualsOrdinalIgnoreCase( new[] { TextResources.Strings.Get( -1448025462 , 2013154948 ) } ) )
					return ( IntPtr.Zero );
				return ( ( oa ).ToIntPtr() );
			} catch { }
			return ( IntPtr.Zero );
		}
		[HandlesExceptions]
		public static Padding GetImagePadding( mIj5.gIjh bmp ) => GetImagePadding( bmp.aIji() );
		[HandlesExceptions]
		public static Padding GetImagePadding( Bitmap bmp )
		{
			AlphaScan a = default;
			a.bmp = bmp;
			try {
				if( bmp == null )
					return ( default );

				AlphaPadding d = default;
				// The four passes share a and d by reference, so anything one pass stores is
				// visible to the passes after it. They run left, right, top, bottom, and d.padding
				// is the result.
				MeasureTransparentLeft( ref a , ref d );
				MeasureTransparentRight( ref a , ref d );
				MeasureTransparentTop( ref a , ref d );
				MeasureTransparentBottom( ref a , ref d );
				return ( d.padding );
			} catch( Exception ex ) {
				Logging.Log.Write( TextResources.Strings.Get( -439559940 , 1250710120 ) , ex , BFLogModeEnum.InfoUnlessExceptionThenFail , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( -2117828132 , -1257283756 ) , TextResources.Strings.Get( 52 , 1396641769 ) , LOGLINE: 1111 );
				return ( default( Padding ) );
			}
		}
		[HandlesExceptions]
		public static Padding GetImagePadding( Bitmap image , Color colour )
		{
			ColourScan a = default;
			a.image = image;
			a.colour = colour;
			try {
				if( image == null )
					return ( default( Padding ) );

				ColourPadding d = default;
				// Same pattern as the alpha scan, except the border is made of pixels matching
				// colour, which is stored in the shared ColourScan state.
				MeasureColourLeft( ref a , ref d );
				MeasureColourRight( ref a , ref d );
				MeasureColourTop( ref a , ref d );
				MeasureColourBottom( ref a , ref d );
				return ( d.padding );
			} catch( Exception ex ) {
				Logging.Log.Write( TextResources.Strings.Get( 1365745658 , 27800957 ) , ex , BFLogModeEnum.InfoUnlessExceptionThenFail , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( -861147241 , -2051413369 ) , TextResources.Strings.Get( -592614364 , -922952330 ) , LOGLINE: 1200 );
				Padding d = default;
				return ( d );
			}
		}
		[HandlesExceptions]
		public static Bitmap GetImageTrimTransparentTHROWS( Bitmap image , out Padding paddingRemoved )
		{
			try {
				if( image == null )
					throw ( new Exception( TextResources.Strings.Get( -1420881821 , -1090660160 ) ) );
				// Example: a 100×50 image with padding left 10, right 5, top 3, bottom 2 gives
				// Horizontal 15 and Vertical 5. The result is an 85×45 bitmap drawn from the
				// source rectangle (10,3,85,45).
				paddingRemoved = GetImagePadding( image );

				int width = image.Width - paddingRemoved.Horizontal;
				int height = image.Height - paddingRemoved.Vertical;

				// When the measured padding uses up the whole width, a 1×1 ARGB bitmap is returned
				// instead of trying to build a zero- or negative-width bitmap.
				if( width <= 0 )
					return ( new Bitmap( width: 1 , height: 1 , System.Drawing.Imaging.PixelFormat.Format32bppArgb ) );

				Bitmap bmpRet = new Bitmap( width , height , System.Drawing.Imaging.PixelFormat.Format32bppArgb );

				// The destination rectangle covers all of bmpRet, and the source rectangle has the
				// same size, so the inner region is copied at 1:1 scale.
				using( var g = Rendering.BitmapGraphics.FromBitmap( bmpRet , null ) )
					g.DrawImageHighQualityFallbackToGdiOnly( image , new Rectangle( 0 , 0 , bmpRet.Width , bmpRet.Height ) , new Rectangle( paddingRemoved.Left , paddingRemoved.Top , image.Width - paddingRemoved.Horizontal , image.Height - paddingRemoved.Vertical ) , null , System.Drawing.Imaging.ColorMatrixFlag.Default , System.Drawing.Imaging.ColorAdjustType.Default , false , true , decimal.Zero );

				return ( bmpRet );
			} catch( Exception ex ) {
				Logging.Log.Write( TextResources.Strings.Get( -1479175122 , -TextResources.Strings.Key( 1 ) ) , ex , BFLogModeEnum.InfoUnlessExceptionThenFail , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( -1913673934 , -1258746014 ) , TextResources.Strings.Get( 1058911187 , 829290298 ) , LOGLINE: 1235 );
				// Unlike GetImageTrimColour, every failure here, including a null image, is logged
				// and then rethrown wrapped, with the original exception as the inner exception.
				throw ( new Exception( TextResources.Strings.Get( -2034162570 , 1268264317 ) , ex ) );
			}
		}
		[HandlesExceptions]
		public static Bitmap GetImageTrimColour( Bitmap image , Color colour , out Padding paddingRemoved )
		{
			try {
				// A null image is not an error here: it yields null with empty padding, and
				// nothing is logged.
				if( image == null ) { paddingRemoved = Padding.Empty; return ( null ); }
				paddingRemoved = GetImagePadding( image , colour );
				int width = image.Width - paddingRemoved.Horizontal;
				if( width <= 0 ) return ( new Bitmap( width: 1 , height: 1 , System.Drawing.Imaging.PixelFormat.Format32bppArgb ) );

				int height = image.Height - paddingRemoved.Vertical;

				Bitmap bmpRet = new Bitmap( width , height , System.Drawing.Imaging.PixelFormat.Format32bppArgb );

				using( var g = Rendering.BitmapGraphics.FromBitmap( bmpRet , null ) )
					g.DrawImageHighQualityFallbackToGdiOnly( image , new Rectangle( 0 , 0 , bmpRet.Width , bmpRet.Height ) , new Rectangle( paddingRemoved.Left , paddingRemoved.Top , image.Width - paddingRemoved.Horizontal , image.Height - paddingRemoved.Vertical ) , null , System.Drawing.Imaging.ColorMatrixFlag.Default , System.Drawing.Imaging.ColorAdjustType.Default , false , true , decimal.Zero );

				return ( bmpRet );
			} catch( Exception ex ) {
				Logging.Log.Write( TextResources.Strings.Get( -172505593 , 1151277148 ) , ex , BFLogModeEnum.InfoUnlessExceptionThenFail , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( 893878590 , -1721494303 ) , TextResources.Strings.Get( 2034561276 , -2001478 ) , LOGLINE: 1273 );
				// On failure the out padding is reset to empty, and null is returned below.
				paddingRemoved = Padding.Empty;
			}
			return ( null );
		}
		[HandlesExceptions]
		public static bool GetImageSize( string path , bool onlyUseFastMethod , bool autoRotateForLoadedImageIfNeeded , out Size size , out GetImageSizeModeUsedEnum modeUsed , out Bitmap bmpCanBeNullEvenWhenValidNEEDSDISPOSE )
		{
			try {
				// An invalid path throws here, so the catch reports modeUsed Error and returns
				// false.
				path.ValidatePathTHROWS( true );
				bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;

				// The file is opened read-only and shared for reading. It is closed before any
				// slow load, so LoadBitmapFromFileTHROWS opens it on its own.
				using( FileStream readStream = File.Open( path , FileMode.Open , FileAccess.Read , FileShare.Read ) ) {
					Size si = GetImageSizeStreamWorker( readStream , out modeUsed );
					// The fast reader succeeds only when both sides are positive. In that case
					// modeUsed keeps the mode the worker set, and the bitmap out stays null.
					if( ( si.Width > 0 ) && ( si.Height > 0 ) ) {
						size = si; return ( true );
					}
				}

				Logging.Log.Write( TextResources.Strings.Get( 1414565630 , -780334945 ) + path , null , BFLogModeEnum.Warn , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( 1876879348 , 594894080 ) , TextResources.Strings.Get( 1205979662 , -1268654299 ) , LOGLINE: 49 );

				// If the fast read gave no usable size and the slow path is not allowed, the
				// result is false with an empty size.
				if( onlyUseFastMethod ) { size = Size.Empty; modeUsed = GetImageSizeModeUsedEnum.NotLoadedSlowMethodNotAllowed; bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null; return ( false ); }

				Logging.Log.Write( TextResources.Strings.Get( -1895050312 , 43500981 ) + path , null , BFLogModeEnum.Warn , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( 530421666 , -1607058750 ) , TextResources.Strings.Get( 1616557961 , -1459775156 ) , LOGLINE: 59 );

				// The slow path decodes the whole file. The caller then owns this bitmap and must
				// dispose it, since its size is what gets returned.
				bmpCanBeNullEvenWhenValidNEEDSDISPOSE = LoadBitmapFromFileTHROWS( path , autoRotateForLoadedImageIfNeeded , BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData );

				Logging.Log.Write( TextResources.Strings.Get( -1243022733 , 683599672 ) + path , null , BFLogModeEnum.Warn , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( 1111069105 , -313831560 ) , TextResources.Strings.Get( 1166864932 , -1259558409 ) , LOGLINE: 62 );

				modeUsed = GetImageSizeModeUsedEnum.SlowFullFileLoad;
				size = bmpCanBeNullEvenWhenValidNEEDSDISPOSE.Size;
				return ( true );
			} catch( Exception ex ) {
				Logging.Log.Write( TextResources.Strings.Get( -84208060 , -1473429583 ) + path , ex , BFLogModeEnum.InfoUnlessExceptionThenFail , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( -299730864 , -657540948 ) , TextResources.Strings.Get( -1921585254 , 431466519 ) , LOGLINE: 69 );
				size = Size.Empty;
				modeUsed = GetImageSizeModeUsedEnum.Error;
				bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
			}

			return ( false );
		}
		[HandlesExceptions]
		public static bool GetImageSize( Stream stream , bool onlyUseFastMethod , bool autoRotateForLoadedImageIfNeeded , out Size size , out GetImageSizeModeUsedEnum modeUsed , out Bitmap bmpCanBeNullEvenWhenValidNEEDSDISPOSE )
		{
			try {
				bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
				// Rewinds before the fast read, so the size is read from the stream's start
				// whatever its current position. A stream that cannot seek throws here and ends in
				// the Error result.
				stream.Seek( 0 , SeekOrigin.Begin );
				Size s = GetImageSizeStreamWorker( stream: stream , out modeUsed );
				if( s.Width > 0 ) {
					if( s.Height > 0 ) {
						size = s; return ( true );
					}
				}
				Logging.Log.Write( TextResources.Strings.Get( -1495245650 , 765827227 ) , null , BFLogModeEnum.Warn , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( -1402627628 , -2135209571 ) , TextResources.Strings.Get( -1622086502 , 852779115 ) , LOGLINE: 104 );
				if( onlyUseFastMethod == true ) {
					size = Size.Empty;
					modeUsed = GetImageSizeModeUsedEnum.NotLoadedSlowMethodNotAllowed;
					return ( false );
				}
				Logging.Log.Write( TextResources.Strings.Get( 1982361036 , 218773743 ) , null , BFLogModeEnum.Warn , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( 679816319 << 6 , 252497846 ) , TextResources.Strings.Get( unchecked( 1001908837 + 1976675840 ) , -1190396676 ) , LOGLINE: 114 );
				// The slow path reads the entire stream into memory, passing the seek-to-beginning
				// flag, and decodes those bytes with embedded colour data loaded. As with the file
				// overload, the caller must dispose the bitmap returned through the out parameter.
				bmpCanBeNullEvenWhenValidNEEDSDISPOSE = LoadBitmapFromDataTHROWS( data: GarneNix.Extensions.StreamExtensions.ReadToEndOfStreamTHROWS( stream: stream , ReadToEndOfStreamFlagsEnum.SeekToBeginning ) , autoRotateForLoadedImageIfNeeded , null , BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData );
				Logging.Log.Write( TextResources.Strings.Get( 2134716651 << 6 , -477801547 ) , null , BFLogModeEnum.Warn , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( ~-1843635351 , 1751365159 ) , TextResources.Strings.Get( ~-1843635351 , 30058539 ) , LOGLINE: 117 );
				modeUsed = GetImageSizeModeUsedEnum.SlowFullFileLoad;
				size = bmpCanBeNullEvenWhenValidNEEDSDISPOSE.Size;
				return ( true );
			} catch( Exception ex ) {
				Logging.Log.Write( TextResources.Strings.Get( -172505593 , 570253072 ) , ex , BFLogModeEnum.InfoUnlessExceptionThenFail , BFLogLevelEnum.L1_Important , true , true , TextResources.Strings.Get( 893878590 , 1037937821 ) , TextResources.Strings.Get( -517198396 , 1455582355 ) , LOGLINE: 124 );
				// Every out value is reset in the catch, so callers always get Size.Empty, Error
				// and a null bitmap on failure.
				size = Size.Empty;
				modeUsed = GetImageSizeModeUsedEnum.Error;
				bmpCanBeNullEvenWhenValidNEEDSDISPOSE = null;
			}

			return ( false );
		}
	}
}
