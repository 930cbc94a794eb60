/*
 * Decodes an image byte array with WIC and re-encodes its first frame into a MemoryStream, using
 * the encoder GUID in wicFmtPngGuid and the pixel format GUID in wicFmtbgra32. The encoded bytes
 * are then read back and loaded into a Bitmap through QIES.RIEU.LoadBitmapFromDataTHROWS, with
 * embedded colour data loaded. Any failure is logged with its exception and rethrown as a plain
 * WIC_LOAD_IMAGE_FAILED. The pinned input handle is freed in the finally block whether or not
 * loading succeeds.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using static ElvoRio.BFPublicEnums;

namespace Sfy {
    public abstract class WicImageLoader {
        [zcq.Gca]
        public static Bitmap LoadImageWithWicTHROWS(byte[] dataIn) {
            DirectN.IWICImagingFactory factory = null;
            DirectN.IWICStream wicStreamIn = null;
            DirectN.IWICBitmapDecoder decoder = null;
            DirectN.IWICBitmapFrameDecode bitmapFrameIn = default;
            uint srcWidth = default, srcHeight = default;
            DirectN.HRESULT res = default;
            Bitmap bitmap = default;
            GCHandle dataInHandle = default;
            try {
                // This throw is inside the try, so null or empty input also surfaces as
                // WIC_LOAD_IMAGE_FAILED.
                if (dataIn == null || dataIn.Length == 0) {
                    throw new Exception("COM_DATA_IS_NULL_OR_EMPTY");
                }

                factory = (DirectN.IWICImagingFactory)new DirectN.WicImagingFactory();
                res = factory.CreateStream(out wicStreamIn);
                res.ThrowOnError();

                // The stream reads from dataIn directly, so the array stays pinned while WIC uses it.
                dataInHandle = GCHandle.Alloc(dataIn, GCHandleType.Pinned);
                wicStreamIn.InitializeFromMemory(dataIn, dataIn.Length);

                res = factory.CreateDecoderFromStream(wicStreamIn, IntPtr.Zero, DirectN.WICDecodeOptions.WICDecodeMetadataCacheOnDemand, out decoder);
                res.ThrowOnError();

                // Only frame 0 is read, so any later frames in the source are not carried over.
                res = decoder.GetFrame(0, out bitmapFrameIn);
                res.ThrowOnError();

                // These dimensions are reused by SetSize so the re-encoded frame has the same
                // width and height as the source.
                res = bitmapFrameIn.GetSize(out srcWidth, out srcHeight);
                res.ThrowOnError();

                using (var ms = new MemoryStream()) {
                    DirectN.IWICStream wicStreamOut;
                    // Wrapping the managed MemoryStream lets WIC write the encoded output straight
                    // into ms.
                    var sIn = new GarneNix.NativeStreams.NativeStreamWrapper(ms);

                    res = factory.CreateStream(out wicStreamOut);
                    res.ThrowOnError();

                    wicStreamOut.InitializeFromIStream(sIn);

                    DirectN.IWICBitmapEncoder encoder;
                    Guid wicFmtPngGuid = new("1b7cfaf4-713f-473c-bbcd-6137425faeaf");
                    res = factory.CreateEncoder(wicFmtPngGuid, IntPtr.Zero, out encoder);
                    res.ThrowOnError();

                    // With the no-cache option the encoder writes to wicStreamOut as it goes
                    // rather than holding the data back.
                    res = encoder.Initialize(wicStreamOut, DirectN.WICBitmapEncoderCacheOption.WICBitmapEncoderNoCache);
                    res.ThrowOnError();

                    DirectN.IWICBitmapFrameEncode wicBitmapFrameEncoder;
                    DirectN.IPropertyBag2 wicPropertyBag;
                    res = encoder.CreateNewFrame(out wicBitmapFrameEncoder, out wicPropertyBag);
                    res.ThrowOnError();

                    wicBitmapFrameEncoder.Initialize(wicPropertyBag);

                    res = wicBitmapFrameEncoder.SetSize(srcWidth, srcHeight);
                    res.ThrowOnError();

                    Guid wicFmtbgra32 = new("6fddc324-4e03-4bfe-b185-3d77768dc90f");
                    res = wicBitmapFrameEncoder.SetPixelFormat(ref wicFmtbgra32);
                    res.ThrowOnError();

                    // A default rectangle means the whole decoded frame is copied into the new
                    // frame.
                    res = wicBitmapFrameEncoder.WriteSource(bitmapFrameIn, default);
                    res.ThrowOnError();

                    // The frame has to be committed before the encoder itself, and both must
                    // finish before ms holds complete data.
                    res = wicBitmapFrameEncoder.Commit();
                    res.ThrowOnError();

                    res = encoder.Commit();
                    res.ThrowOnError();

                    // SeekToBeginning is needed because encoding leaves ms positioned at its end.
                    bitmap = QIES.RIEU.LoadBitmapFromDataTHROWS(
                        nML.bMQ.ReadToEndOfStreamTHROWS(ms, ReadToEndOfStreamFlagsEnum.SeekToBeginning | ReadToEndOfStreamFlagsEnum.CheckStreamLengthAgainstReadLength, 1048576, 0),
                        true,
                        null,
                        BFImageEmbeddedColourDataModeEnum.LoadEmbeddedColourData,
                        null);
                }
            } catch (Exception ex) {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                // The caller gets a new exception with no inner exception; the original details
                // exist only in the log entry written just before.
                throw new Exception("WIC_LOAD_IMAGE_FAILED");
            } finally {
                // IsAllocated stays false when the failure happens before the pin, such as for
                // null input, so Free is only called on a real handle.
                if (dataInHandle.IsAllocated) {
                    dataInHandle.Free();
                }
            }
            return bitmap;
        }
    }
}
