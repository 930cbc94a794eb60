using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ValtaRel
{
    /// <summary>
    /// The state of the form base that the other ThemedForm files read and write, and the few small
    /// members they call that no file holds.
    /// </summary>
    public partial class ThemedForm
    {
        /// <summary>How the window takes part in scaling, from its setup mode (SetupFormPRIVATE); Unset until it is set up.</summary>
        protected enum jEyi
        {
            Unset,
            MostExceptTitleBar,
            Hidden,
            DoNothingDisableFontScaling
        }

        private static ThemedForm rna0;

        /// <summary>The startup object every form receives (bfData).</summary>
        protected internal zIfU.BFData vpT;

        // Creation
        private bool hpK;
        private System.Threading.Thread Yp2;
        private int kpU;
        private string ypS;
        private pI31.fI3k gp6;

        // Handles
        private IntPtr Gps;
        private bool HpF;
        private readonly List<IntPtr> zpg = new List<IntPtr>();
        private uint Npr;

        /// <summary>The window handle as cached on WM_NCCREATE / OnHandleCreated, readable from any thread.</summary>
        public IntPtr HandleCACHETHREADSAFE => Gps;

        // Setup and placement
        protected bool rpL;
        private bool npv;
        private bool jpQ;
        private bool R16;
        private bool w1T;
        private bool V1W;
        private bool CpX;
        private UTv.xTF.KEiY xpY;
        private Control d1C;
        private Rectangle Ap4;
        private FormWindowState hpW;
        private Guid ap5;
        private jEyi YpH;

        // Taskbar: a form gets its button once it is set up (npv) and when it shows in the taskbar;
        // a wIn7 tool window only while Jpu is set.
        private bool Jpu;
        private bool s1f => ShowInTaskbar;
        private bool GpD => npv;

        // Scaling
        private readonly Dictionary<Control, YEyy> bp3 = new Dictionary<Control, YEyy>();
        private readonly pI31.fI3k cpZ = new pI31.fI3k(false);
        private bool D1S;
        private bool P1v;
        private decimal BpM;
        private UTv.xTF.KEiY vpE;
        private hIgO.fIgK opy;
        private TIeT.AIeX Bpm;
        private bool qpk;
        private bool Hp1;
        private ElvoRio.BFPublicEnums.ControlScaleModeEnum kpw;
        private nint zpp;
        private Color fpe = Color.Transparent;
        private Color Spa = Color.Transparent;

        /// <summary>When false, WM_DPICHANGED and WM_GETDPISCALEDSIZE are left alone.</summary>
        public bool HandleDpiChanges { get; set; } = true;

        /// <summary>When false, a DPI change does not rescale the controls.</summary>
        public bool ScaleOnDpiChange { get; set; } = true;

        /// <summary>True between WM_ENTERSIZEMOVE and WM_EXITSIZEMOVE (or an activation / capture change).</summary>
        public bool IsInSizeMove { get; private set; }

        // Mouse cursor hiding
        private bool hph;
        private TIpU.wIp2 VpJ;
        private readonly pI31.fI3k vp7 = new pI31.fI3k(true);
        private BFPoint apO;

        // Tooltip and cached resources
        private IIeC.ToolTipWindow QpB;
        // The window's font cache: WmB.zms builds each scaled font once per window and reuses it.
        internal readonly Dictionary<string, Font> Upi = new Dictionary<string, Font>();

        // Message hooks: the window message hook and the system menu commands (restore, minimize, maximize)
        private MessageHandler lpn;
        private UTv.xTF.KEiY Fpl;
        private UTv.xTF.KEiY LpI;
        private UTv.xTF.KEiY Epj;

        /// <summary>Raised when the form's theme colours are reapplied.</summary>
        private event UTv.xTF.KEiY rwG;

        /// <summary>First step of the constructor: the form starts hidden from scaling until it is set up.</summary>
        private void v1j()
        {
            YpH = jEyi.Unset;
            rpL = false;
        }

        /// <summary>Reapplies the theme colours, unless the form overrode them.</summary>
        private void RwGDefaultHandler()
        {
            if (!BackColorIsOverridden)
                base.BackColor = kW4.DWL.mWA(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
            if (!ForeColorIsOverridden)
                base.ForeColor = kW4.DWL.FWD(true, false, false, ElvoRio.BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection);
        }

        /// <summary>True when the form is to be kept above the others.</summary>
        private bool awj() => base.TopMost;

        /// <summary>The form's default tool tip, made when first asked for (GetDefaultToolTip).</summary>
        public IIeC.ToolTipWindow lwl() => GetDefaultToolTip();

        /// <summary>Keeps the form above the others or not (TopMost); an owned dialog clears it and takes its owner's.</summary>
        public void hkh(bool value) => base.TopMost = value;

        /// <summary>A call from another thread can be marshalled only once the window has a handle and is not disposed.</summary>
        internal bool C1e() => !IsDisposed && !Disposing && IsHandleCreated;

        internal void BeginInvokeCustomVoid(string nameTarget, UTv.xTF.KEiY method)
        {
            try
            {
                if (C1e())
                {
                    SYTETOR.WFj.Add(nameTarget);
                    BeginInvoke(method);
                }
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(Name + " " + nameTarget, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #region Saved window placement
        // The value names are the ones SaveWindowPositionIfNeededPRIVATE writes (ThemedForm.PositionSaveTitleAndInvoke.cs).
        private string ReadSavedValuePRIVATE(string valueName) => DirectNShell.Registry.DirectNShellRegistryTools.ReadValueString(ElvoRio.BFPublicEnums.BFRegistryHiveEnum.CurrentUser, DirectNShell.Registry.DirectNShellRegistryTools.zI77(), valueName, false);

        private int ReadSavedIntPRIVATE(string valueName) => int.TryParse(ReadSavedValuePRIVATE(valueName), out int value) ? value : 0;

        private int f17() => ReadSavedIntPRIVATE(InH5.AnHh.KnQX(282449369 ^ 1008487538 ^ BnLs.inLf.pn4Q.knWf) + Name + InH5.AnHh.KnQX(-1160861851 << 1 ^ 2048815905 ^ BnLs.inLf.pn4Q.Fn4V));
        private int Y1h() => ReadSavedIntPRIVATE(InH5.AnHh.KnQX(1781784353 ^ 1448723629 ^ BnLs.inLf.pn4Q.SnW4) + Name + InH5.AnHh.KnQX(282449369 ^ 1811070684 ^ BnLs.inLf.pn4Q.WnLy));
        private int W13() => ReadSavedIntPRIVATE(InH5.AnHh.KnQX(2072922194 ^ 1486764804 ^ BnLs.inLf.pn4Q.Pn46) + Name + InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -602021910 ^ BnLs.inLf.pn4Q.Sn4H));
        private int J1M() => ReadSavedIntPRIVATE(InH5.AnHh.KnQX(-1136824777 ^ -1925397860 ^ BnLs.inLf.pn4Q.TnW9) + Name + InH5.AnHh.KnQX(1253894659 ^ 1161811828 ^ BnLs.inLf.pn4Q.Fn4V));
        private int O1y() => ReadSavedIntPRIVATE(InH5.AnHh.KnQX(-539085880 ^ -1597999543 ^ BnLs.inLf.pn4Q.xn4y) + Name + InH5.AnHh.KnQX(556414773 ^ 782830204 ^ BnLs.inLf.pn4Q.Fn4V));
        private int B1k() => ReadSavedIntPRIVATE(InH5.AnHh.KnQX(1129887134 ^ 795953995 ^ BnLs.inLf.pn4Q.Pn4q) + Name + InH5.AnHh.KnQX(-706711971 ^ -1125751863 ^ BnLs.inLf.pn4Q.lnWs));

        private FormWindowState v1K() => Enum.TryParse(ReadSavedValuePRIVATE(InH5.AnHh.KnQX(-1182085536 ^ -1188816108 ^ BnLs.inLf.pn4Q.anLi) + Name + InH5.AnHh.KnQX(~1698837438 ^ -2076294562 ^ BnLs.inLf.pn4Q.xnW0)), out FormWindowState state) ? state : FormWindowState.Normal;

        /// <summary>True when a saved size for this form is there to restore.</summary>
        private bool S1w() => W13() > 0 && J1M() > 0;
        #endregion

        /// <summary>
        /// Scales each control of the tree from its unscaled snapshot in the cache (taking one for
        /// a control not yet in it): bounds, minimum / maximum sizes, ComboBox item height and
        /// TabControl image size, so repeated passes never compound the scale. A control whose
        /// snapshot was missing is collected in newControls. Forms keep their own bounds.
        /// </summary>
        private static void ScaleAllControlsIfNeededPRIVATE(hIgO.fIgK monitorScale, string formName, bool isScalingDone, Control control, Rectangle formRect, List<Control> newControls, Dictionary<Control, YEyy> cache, string reason)
        {
            if (control == null || monitorScale == null)
                return;
            try
            {
                if (!cache.TryGetValue(control, out YEyy sizes))
                {
                    sizes = new YEyy(control);
                    cache.Add(control, sizes);
                    newControls.Add(control);
                }
                if (!(control is Form))
                {
                    var scaler = zIfU.BFData.YIBH();
                    Point location = new Point(scaler.IUE(monitorScale, sizes.OEyt.X, true), scaler.IUE(monitorScale, sizes.OEyt.Y, true));
                    Size size = scaler.EUT(monitorScale, sizes.OEyt.Size, true);
                    control.MinimumSize = Size.Empty;
                    control.MaximumSize = Size.Empty;
                    control.Bounds = new Rectangle(location, size);
                    ApplyScaledMinimumAndMaximumSizes(monitorScale, control, sizes);
                    if (control is ComboBox comboBox && sizes.nEyP > 0)
                        comboBox.ItemHeight = scaler.IUE(monitorScale, sizes.nEyP, true);
                    if (control is TabControl tabControl && tabControl.ImageList != null && !sizes.zEyb.IsEmpty)
                        tabControl.ImageList.ImageSize = scaler.EUT(monitorScale, sizes.zEyb, true);
                }
                foreach (Control child in control.Controls)
                    ScaleAllControlsIfNeededPRIVATE(monitorScale, formName, isScalingDone, child, formRect, newControls, cache, reason);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc(nameof(ThemedForm) + "." + formName + "." + nameof(ScaleAllControlsIfNeededPRIVATE) + " " + reason, ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
