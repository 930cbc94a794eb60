using System.Windows.Forms;
using ElvoRio;
using static ElvoRio.BFPublicEnums;

namespace hIgO
{
    public partial class fIgK
    {
        /// <summary>The monitor's identity (maker, product, serial, device path), which saved settings match it by.</summary>
        public IIHP.NIHG oIFK;

        /// <summary>The display path record the monitor was made from; null when it came from elsewhere (Screen, a server, a split).</summary>
        internal rIHj.TIHI raw;

        /// <summary>The program that owns the monitor list.</summary>
        internal zIfU.BFData owner;

        internal uint monitorId;
        internal uint autoOrder;
        internal string videoCardDevicePath = "";
        internal BFMonitorDriverModeEnum driverMode;
        internal BFMonitorAddSource addSource;
        internal string monitorDevicePath = "";
        internal uint connectorInstance;
        internal BFNativeDisplayConfig.ID sourceId;
        internal BFNativeStructs.LUID sourceAdapterId;
        internal BFNativeDisplayConfig.ID sourceModeId;
        internal BFNativeStructs.LUID sourceModeAdapterId;
        internal BFNativeDisplayConfig.ID targetModeId;
        internal BFNativeStructs.LUID targetModeAdapterId;
        internal BFNativeDisplayConfig.ID targetId;
        internal BFNativeStructs.LUID targetAdapterId;
        internal BFNativeEnums.DisplayConfigScalingEnum scaling;

        /// <summary>The padding a split keeps inside its bounds; empty for a whole monitor.</summary>
        internal Padding splitPadding = Padding.Empty;

        /// <summary>The splits the monitor is divided into (in its own pixels); the layout panel sorts and draws them, a saved monitor copies them.</summary>
        public System.Collections.Generic.List<BFMonitorEnumSplitSub> PIvI = new System.Collections.Generic.List<BFMonitorEnumSplitSub>();

        /// <summary>How the monitor was found (the add source); the device path it is named by depends on it.</summary>
        public BFMonitorAddSource MIFo => addSource;

        /// <summary>What kind of monitor the display path reports (a real one, or one that only carries wallpaper).</summary>
        public BFMonitorTypeEnum gIF8;

        /// <summary>The name of the video card the monitor hangs on.</summary>
        public string VideoCardName { get; internal set; } = "";

        /// <summary>An empty monitor for the enumeration to fill (FromScreen).</summary>
        internal fIgK()
        {
        }

        /// <summary>
        /// A monitor as the enumeration makes it: its identity, the display path it came from (or
        /// null), its id and order, the video card, how and where it was found, and the ids of its
        /// source and target in the display configuration.
        /// </summary>
        public fIgK(zIfU.BFData owner, IIHP.NIHG uniqueId, rIHj.TIHI raw, uint monitorId, uint autoOrder, string videoCardName, string videoCardDevicePath,
            BFMonitorDriverModeEnum driverMode, BFMonitorAddSource addSource, string monitorDevicePath, uint connectorInstance,
            BFNativeDisplayConfig.ID sourceId, BFNativeStructs.LUID sourceAdapterId, BFNativeDisplayConfig.ID sourceModeId, BFNativeStructs.LUID sourceModeAdapterId,
            BFNativeDisplayConfig.ID targetModeId, BFNativeStructs.LUID targetModeAdapterId, BFNativeDisplayConfig.ID targetId, BFNativeStructs.LUID targetAdapterId,
            BFNativeEnums.DisplayConfigScalingEnum scaling)
        {
            this.owner = owner;
            oIFK = uniqueId;
            this.raw = raw;
            this.monitorId = monitorId;
            this.autoOrder = autoOrder;
            VideoCardName = videoCardName ?? "";
            this.videoCardDevicePath = videoCardDevicePath ?? "";
            this.driverMode = driverMode;
            this.addSource = addSource;
            this.monitorDevicePath = monitorDevicePath ?? "";
            this.connectorInstance = connectorInstance;
            this.sourceId = sourceId;
            this.sourceAdapterId = sourceAdapterId;
            this.sourceModeId = sourceModeId;
            this.sourceModeAdapterId = sourceModeAdapterId;
            this.targetModeId = targetModeId;
            this.targetModeAdapterId = targetModeAdapterId;
            this.targetId = targetId;
            this.targetAdapterId = targetAdapterId;
            this.scaling = scaling;
            if (raw != null)
            {
                deviceName = raw.deviceName ?? "";
                gIF8 = raw.bfMonitorTypeFromP1Is2;
                OrientationRaw = raw.OrientationRaw;
                OrientationRawOriginal = raw.OrientationRawOriginal;
            }
        }

        /// <summary>
        /// A split: a part of the original monitor that is treated as a monitor of its own. It
        /// keeps the original's identity, display path, ids and scale; the caller sets its bounds.
        /// </summary>
        public fIgK(zIfU.BFData owner, IIHP.NIHG uniqueId, fIgK original, bool isSplit, Padding splitPadding, string videoCardName, string videoCardDevicePath)
            : this(owner, uniqueId, original.raw, original.monitorId, original.autoOrder, videoCardName, videoCardDevicePath,
                  original.driverMode, original.addSource, original.monitorDevicePath, original.connectorInstance,
                  original.sourceId, original.sourceAdapterId, original.sourceModeId, original.sourceModeAdapterId,
                  original.targetModeId, original.targetModeAdapterId, original.targetId, original.targetAdapterId, original.scaling)
        {
            xIFG = isSplit;
            this.splitPadding = splitPadding;
            deviceName = original.deviceName;
            gIF8 = original.gIF8;
            scaleDpi = original.scaleDpi;
            Orientation = original.Orientation;
            OrientationRaw = original.OrientationRaw;
            OrientationRawOriginal = original.OrientationRawOriginal;
            QIFt = original.QIFt;
        }

        /// <summary>The monitor's id (1 for the first monitor).</summary>
        public uint YIg3()
        {
            return monitorId;
        }

        /// <summary>The index of the monitor's path in the display configuration (0 without one).</summary>
        public uint TIFE()
        {
            return raw?.index ?? 0u;
        }

        /// <summary>The device path of the video card the monitor hangs on.</summary>
        public string pIgt()
        {
            return videoCardDevicePath;
        }

        /// <summary>Sets the monitor's scale (1 at 96 DPI, 1.5 at 150%).</summary>
        public void hIgG(decimal scale)
        {
            scaleDpi = scale;
        }
    }
}
