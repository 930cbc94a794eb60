using System;
using System.Drawing;
using AIkK;
using Xunit;
using static ElvoRio.BFNativeEnums;

namespace GarneNix.Tests.Windows
{
    public class TaskbarStartMenuTests
    {
        [Fact]
        public void TrayIconKey_UsesTheGuidOnlyWithNifGuid_ElseHandleAndMessage()
        {
            IntPtr handle = new IntPtr(0x1234);
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            // Without NIF_GUID the key is handle plus message, so two GUIDs give one key.
            Assert.Equal(CIkB.ynjG.bnjb(handle, 7u, first, 0), CIkB.ynjG.bnjb(handle, 7u, second, 0));
            // With NIF_GUID and a non-empty GUID, the GUID identifies the icon.
            Assert.NotEqual(CIkB.ynjG.bnjb(handle, 7u, first, NotifyIconDataFlagsUINT.NIF_GUID), CIkB.ynjG.bnjb(handle, 7u, second, NotifyIconDataFlagsUINT.NIF_GUID));
            // An empty GUID falls back to handle plus message even with NIF_GUID.
            Assert.Equal(CIkB.ynjG.bnjb(handle, 7u, Guid.Empty, 0), CIkB.ynjG.bnjb(handle, 7u, Guid.Empty, NotifyIconDataFlagsUINT.NIF_GUID));
            // A callback message above int.MaxValue counts as 0.
            Assert.Equal(CIkB.ynjG.bnjb(handle, 0u, first, 0), CIkB.ynjG.bnjb(handle, 0x80000000u, first, 0));
        }

        [Fact]
        public void Colours_TransparentModeIdleIsTransparent_DimmedAlphaIs150()
        {
            Assert.Equal(Color.Transparent, CIkB.GetBackgroundColour(CIkB.Nnju.Transparent, false, false, false));
            CIkB.GetForegroundColour(true, out byte dimmedAlpha, false);
            CIkB.GetForegroundColour(false, out byte fullAlpha, false);
            Assert.Equal(150, dimmedAlpha);
            Assert.Equal(255, fullAlpha);
        }

        [Fact]
        public void TaskbarModes_OutsideWindows10And11_GroupingAndIconsOnly()
        {
            if (oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win10 || oIRR.hIR9.tIRZ() == ElvoRio.BFPublicEnums.BFOSVersionEnum.Win11) return;
            Assert.Equal(ElvoRio.BFPublicEnums.TaskbarButtonGroupingModeEnum.GroupingEnabled, CIkB.GetWindowsTaskbarButtonGroupingMode());
            Assert.Equal(ElvoRio.BFPublicEnums.TaskbarButtonIconTextModeEnum.IconsOnly, CIkB.GetWindowsTaskbarButtonIconTextMode());
        }
    }
}
