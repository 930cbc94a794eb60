/*
 * Checks the display configuration structures used with QueryDisplayConfig. It tests the equality
 * and text form of the two-part id, and that a path and a source mode keep their ids, flags,
 * target settings and union member across a BinaryFormatter round trip. It also checks how a
 * refresh rate and the target name flags read their values.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ElvoRio;
using Xunit;
using static ElvoRio.BFNativeDisplayConfig;
using static ElvoRio.BFNativeEnums;

namespace GarneNix.Tests.Windows
{
    public class DisplayConfigTests
    {
        private static T SaveAndLoad<T>(T value)
        {
            // The monitor layout is kept as the serialized QueryDisplayConfig arrays and read back later.
            var formatter = new BinaryFormatter();
            // The memory stream holds the serialized bytes only for this one write-and-read cycle.
            using var stream = new MemoryStream();
            formatter.Serialize(stream, value);
            // Serialize leaves the position at the end, so the stream is rewound first; otherwise
            // Deserialize would find no data.
            stream.Position = 0;
            return (T)formatter.Deserialize(stream);
        }

        [Fact]
        public void Id_HalvesAndCombinedValueAreOneValue()
        {
            // 0x00020001 holds 0x0001 in its low 16 bits and 0x0002 in its high 16 bits, the same
            // two numbers given separately here.
            var fromHalves = new ID(0x0001, 0x0002);
            var combined = new ID(0x00020001u);
            Assert.True(fromHalves == combined);
            Assert.False(fromHalves != combined);
            Assert.Equal(fromHalves.GetHashCode(), combined.GetHashCode());
            // Swapping the arguments gives 0x00010002 as a combined value, which must not compare
            // equal.
            Assert.NotEqual(new ID(0x0002, 0x0001), combined);
            // The expected text lists the two halves, then the combined hex value, then its four
            // bytes in little-endian order.
            Assert.Equal("0001:0002 [00020001 : 01-00-02-00]", combined.ToString());
            Assert.Equal("0001:0002", combined.ToStringSimple());
        }

        [Fact]
        public void SavedPath_ReadsBackWithItsIdsFlagsAndTarget()
        {
            var path = new DISPLAYCONFIG_PATH_INFO
            {
                flags = DISPLAYCONFIG_PATH_INFO_FlagsEnum.DISPLAYCONFIG_PATH_ACTIVE,
            };
            path.sourceInfo.id = new ID(3u);
            path.sourceInfo.adapterId = new BFNativeStructs.LUID(0x1234u, 1);
            path.targetInfo.id = new ID(0x1100u);
            path.targetInfo.adapterId = new BFNativeStructs.LUID(0x1234u, 1);
            path.targetInfo.outputTechnology = DisplayConfigOutputTechnologyEnum.Internal;
            path.targetInfo.rotation = DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90;
            path.targetInfo.scaling = DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_PREFERRED;
            // 60000/1001 is about 59.94 Hz; after loading, Value is compared with the same decimal
            // division.
            path.targetInfo.refreshRate = new DISPLAYCONFIG_RATIONAL(60000, 1001);

            var loaded = SaveAndLoad(path);

            Assert.Equal(path.flags, loaded.flags);
            // Ids are compared with ==, the operator checked in the first test.
            Assert.True(path.sourceInfo.id == loaded.sourceInfo.id);
            Assert.True(path.targetInfo.id == loaded.targetInfo.id);
            Assert.Equal(path.targetInfo.adapterId, loaded.targetInfo.adapterId);
            Assert.Equal(DisplayConfigOutputTechnologyEnum.Internal, loaded.targetInfo.outputTechnology);
            Assert.Equal(DisplayConfigRotationEnum.DISPLAYCONFIG_ROTATION_ROTATE90, loaded.targetInfo.rotation);
            Assert.Equal(DisplayConfigScalingEnum.DISPLAYCONFIG_SCALING_PREFERRED, loaded.targetInfo.scaling);
            Assert.Equal(60000m / 1001m, loaded.targetInfo.refreshRate.Value);
        }

        [Fact]
        public void SavedMode_ReadsBackOnlyTheUnionMemberItsTypeNames()
        {
            // In the Windows API, DISPLAYCONFIG_MODE_INFO keeps the source, target and desktop
            // image modes in one union, and infoType says which of them is valid.
            var source = new DISPLAYCONFIG_MODE_INFO
            {
                infoType = DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE,
                id = new ID(7u),
            };
            source.sourceMode.width = 1920;
            source.sourceMode.height = 1080;
            source.sourceMode.pixelFormat = DisplayConfigPixelFormatEnum.DISPLAYCONFIG_PIXELFORMAT_32BPP;
            // A negative X places this source left of the primary display; the check after loading
            // confirms the sign survives.
            source.sourceMode.position = new BFNativeStructs.POINT(-1920, 0);

            var loaded = SaveAndLoad(source);

            Assert.Equal(DisplayConfigModeInfoTypeEnum.DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE, loaded.infoType);
            Assert.True(source.id == loaded.id);
            Assert.Equal(1920, loaded.sourceMode.width);
            Assert.Equal(1080, loaded.sourceMode.height);
            Assert.Equal(-1920, loaded.sourceMode.position.X);
            Assert.Equal(DisplayConfigPixelFormatEnum.DISPLAYCONFIG_PIXELFORMAT_32BPP, loaded.sourceMode.pixelFormat);

            // infoType is left at 0, which the Windows API does not define as a mode type, so the
            // test expects the text INVALID while the id still reads back.
            var unknown = SaveAndLoad(new DISPLAYCONFIG_MODE_INFO { id = new ID(9u) });
            Assert.Equal("INVALID", unknown.ToString());
            Assert.True(new ID(9u) == unknown.id);
        }

        [Fact]
        public void RefreshRate_WithoutDenominatorIsZero_AndTargetNameFlagsAreBits()
        {
            // A zero denominator gives 0 instead of a division by zero; 100/2 gives 50.
            Assert.Equal(0m, new DISPLAYCONFIG_RATIONAL(60, 0).Value);
            Assert.Equal(50m, new DISPLAYCONFIG_RATIONAL(100, 2).Value);

            // 0b101 sets bits 0 and 2. In the Windows flags, bit 0 is friendlyNameFromEdid, bit 1
            // is friendlyNameForced and bit 2 is edidIdsValid.
            var flags = new DISPLAYCONFIG_TARGET_DEVICE_NAME_FLAGS { value = 0b101 };
            Assert.True(flags.friendlyNameFromEdid());
            Assert.False(flags.friendlyNameForced());
            Assert.True(flags.edidIdsValid());
        }
    }
}
