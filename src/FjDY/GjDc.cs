/*
 * A hotkey picker control that combines modifier flags held by the keyModifiers child control with
 * a single key code kept in CurrentKey. The key code can come from a key press while the read-only
 * text box has focus, from a mouse click in that box, or from the special-key menu. Setup must run
 * first. It stores the owner form and the modes, loads an initial combo string, hides the key row
 * when a key code is not allowed, and fills the menu for the chosen input mode. Every input path
 * assigns CurrentKey, which also refreshes the box text, and then calls UpdateKeyImages.
 * GetHotKeyCombo builds, formats and checks the final string, and shows a blocking message when
 * the result is rejected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvoRio;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFNativeEnums;
using BFClientTools.BFNativeStructs;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using DIWe;
using ValtaRel;
using Hj9d;
using oEd7;
using XjHZ;
using mjvt;
using ujYt;
using kj0H;
using MEvS;
using UErJ;
using tImq;
using VALBEBEX;
using dITI;
using zIfU;
using PISU;
using ijx;
using qMW;
using hIgO;

#pragma warning disable 1591

namespace FjDY
{
	/// <summary>
	/// Represents a UserControl for specifying a hotkey combination.
	/// </summary>
	public class GjDc : mjEy.vjEZ
	{
        /// <summary>
        /// Win32 message ids. WM_SYSKEYDOWN arrives instead of WM_KEYDOWN for keys pressed while
        /// Alt is held, so ProcessCmdKey accepts both to capture those key codes.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;

        private const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// Stays null until Setup runs. GetHotKeyCombo uses it as its "set up" check, and it is
        /// also the parent and source of the vpT object for every message box shown here.
        /// </summary>
        private ThemedForm ownerForm;

        /// <summary>
        /// Passed to every message box raised by GetHotKeyCombo.
        /// </summary>
        private LinkTagID linkHelp = LinkTagID.calrorel_home_bfs;

        /// <summary>
        /// Defaults to ShowRequired. GetHotKeyCombo then rejects a combo with no key code, and
        /// Setup hides the whole key row when the mode is ShowNotAllowed.
        /// </summary>
        internal BFHotKeyHelpersKeyCodeModeEnum keyCodeMode = BFHotKeyHelpersKeyCodeModeEnum.ShowRequired;

        /// <summary>
        /// Holds the enum's default value until Setup assigns it. It decides whether ProcessCmdKey
        /// and txtHotKey_MouseDown record input, and which groups Setup puts in the special-key
        /// menu.
        /// </summary>
        private BFHotKeyHelpersInputModeEnum inputMode;

        /// <summary>
        /// Handed unchanged to HotKeyHelpers.IsKeyComboSystemReserved as the last check in
        /// GetHotKeyCombo.
        /// </summary>
        private BFHotKeyHelpersCheckReservedModeEnum checkReservedMode;

        /// <summary>
        /// Backing field for CurrentKey. It starts as an empty HIWp and is never left null, because
        /// the CurrentKey setter replaces null with a new HIWp.
        /// </summary>
        private HIWp keyInfo = new HIWp();

        private IContainer components;

        private Nj96 lblHotKey;

        private BFTextBox txtHotKey;

        private TjHM btnSpecial;

        private yjvV mnuSpecial;

        private djYV btnRemove;

        /// <summary>
        /// Child control that owns the modifier state. This class only reads it through the
        /// Is*Selected properties and asks it to Setup, Reset and UpdateKeyImages.
        /// </summary>
        private cj0r keyModifiers;

        /// <summary>
        /// The four Is*Selected properties read flags from keyModifiers. GetHotKeyCombo uses them
        /// both for hasModifierKey and for the prefix order CTRL, ALT, SHIFT, WIN.
        /// </summary>
        private bool IsCtrlSelected
        {
            get
            {
                return keyModifiers.DjAY;
            }
        }

        private bool IsShiftSelected
        {
            get
            {
                return keyModifiers.gjAd;
            }
        }

        private bool IsWinSelected
        {
            get
            {
                return keyModifiers.jjAX;
            }
        }

        private bool IsAltSelected
        {
            get
            {
                return keyModifiers.RjA6;
            }
        }

        /// <summary>
        /// Hides the inherited Size from designers and property grids and gives it a private
        /// setter, so code using this type can read it but not assign it. Setup changes Height
        /// directly when it collapses the key row.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public new System.Drawing.Size Size
        {
            get
            {
                return base.Size;
            }

            private set
            {
                base.Size = value;
            }
        }

        /// <summary>
        /// The setter is the single place that keeps txtHotKey in step with the stored key. Every
        /// input path assigns here rather than writing keyInfo directly.
        /// </summary>
        private HIWp CurrentKey
        {
            get
            {
                return keyInfo;
            }

            set
            {
                keyInfo = value;

                // Swapping null for an empty HIWp lets GetHotKeyCombo and mnuSpecial_Opening read
                // CurrentKey.VIWV without a null check.
                if (keyInfo == null)
                {
                    keyInfo = new HIWp();
                }

                // A zero VIWV counts as "no key" here, as it does in GetHotKeyCombo. The box is
                // then cleared instead of showing USQ's text for an empty key.
                if (keyInfo.VIWV != 0)
                {
                    txtHotKey.Text = VALBEBEX.HotKeyHelpers.USQ(keyInfo);
                }
                else
                {
                    txtHotKey.Text = "";
                }
            }
        }

        /// <summary>
        /// Initializes a new UserControl object.
        /// </summary>
        public GjDc()
        {
            // Padding is reset before the designer code builds and lays out the child controls.
            ResetPadding();
            InitializeComponent();

            // Giving the box an empty ContextMenuStrip replaces its default edit menu. A right
            // click is then left to txtHotKey_MouseDown to record as a key when mouse input is
            // allowed.
            txtHotKey.ContextMenuStrip = new ContextMenuStrip();
        }

        /// <summary>
        /// Called after each user-driven change of CurrentKey so keyModifiers can redraw its key
        /// images.
        /// </summary>
        private void UpdateKeyImages()
        {
            keyModifiers.UpdateKeyImages();
        }

        /// <summary>
        /// ProcessCmdKey ignores key presses unless txtHotKey is focused, so focusing it on load
        /// lets the first key press be captured at once.
        /// </summary>
        private void GjDc_Load(System.Object sender, System.EventArgs e)
        {
            txtHotKey.Focus();
        }


        #region "Public Methods"

        /// <summary>
        /// Set up the UserControl with the specified information.
        /// </summary>
        /// <param name="ownerForm">The BFForm that owns this UserControl.</param>
        /// <param name="linkHelp">The link to go to if the help button is clicked.</param>
        /// <param name="keyCodeMode">If a key code is required or optional.</param>
        /// <param name="inputMode">What types of input are accepted.</param>
        /// <param name="checkReservedMode">How to check for reserved keyboard shortcuts.</param>
        /// <param name="hotKeyCombo">A hot key combination.</param>
        /// <param name="textLabelHotKey">Text for the hot key Label.</param>
        /// <param name="textRemove">Text for the Remove button.</param>
        /// <seealso cref="GetHotKeyCombo(out string, out bool)"/>
        /// <seealso cref="Reset()"/>
        public void Setup(ThemedForm ownerForm, LinkTagID linkHelp, BFHotKeyHelpersKeyCodeModeEnum keyCodeMode, BFHotKeyHelpersInputModeEnum inputMode, BFHotKeyHelpersCheckReservedModeEnum checkReservedMode, string hotKeyCombo, string textLabelHotKey, string textRemove)
        {
            // Clearing mnuSpecial before refilling it means calling Setup again rebuilds the menu
            // instead of appending duplicate entries.
            try
            {
                this.ownerForm = ownerForm;
                this.linkHelp = linkHelp;
                this.keyCodeMode = keyCodeMode;
                this.inputMode = inputMode;
                this.checkReservedMode = checkReservedMode;

                lblHotKey.Text = textLabelHotKey;
                btnRemove.Text = textRemove;

                mnuSpecial.Items.Clear();

                // keyModifiers receives the whole combo string and sets the modifier state from
                // it. This method handles only the key-code part.
                keyModifiers.Setup(hotKeyCombo);

                // The combo is split on " + ", ignoring case, and the last element is taken as the
                // key. For example, "CTRL + SHIFT + F5" gives three parts, and "F5" is passed to
                // new HIWp(string). A null combo throws here and ends in the catch.
                if (hotKeyCombo.Length > 0)
                {
                    string[] keys = QM4.SplitOrdinalIgnoreCase(hotKeyCombo, " + ", true, false, 0, null);

                    // CurrentKey is cleared first, so when key codes are not allowed or the split
                    // returns nothing, no key from an earlier call remains.
                    CurrentKey = new HIWp();

                    if (keyCodeMode != BFHotKeyHelpersKeyCodeModeEnum.ShowNotAllowed && keys.Length != 0)
                    {
                        CurrentKey = new HIWp(keys[keys.Length - 1]);
                    }
                }

                // In ShowNotAllowed mode the label, text box and both buttons are hidden and
                // disabled. Height shrinks by the text box height plus a value that BFData
                // computes from 16 and the owner's monitor font scale, which removes the key row
                // from the layout.
                if (keyCodeMode == BFHotKeyHelpersKeyCodeModeEnum.ShowNotAllowed)
                {
                    txtHotKey.Enabled = false;
                    CurrentKey = new HIWp();

                    lblHotKey.Visible = false;
                    txtHotKey.Visible = false;
                    btnRemove.Visible = false;
                    btnSpecial.Visible = false;

                    Height -= txtHotKey.Height + BFData.YIBH().IUE(BFData.YIBH().GetFontScaleMonitor(ownerForm.vpT, this, InH5.AnHh.KnQX(-1231605120 ^ -886296849 ^ BnLs.inLf.pn4Q.Wn4G)), 16, true);
                }

                // Mouse buttons are offered in the menu only when mouse input is accepted,
                // matching the modes that txtHotKey_MouseDown responds to.
                if (inputMode == BFHotKeyHelpersInputModeEnum.MouseOnly || inputMode == BFHotKeyHelpersInputModeEnum.KeyboardAndMouse)
                {
                    //Mouse buttons

                    AddSpecialKey(VirtualKeysEnum.VK_LBUTTON, EIkN.lIkR.lEbR.FEbN());
                    AddSpecialKey(VirtualKeysEnum.VK_RBUTTON, EIkN.lIkR.lEbR.FEbN());
                    AddSpecialKey(VirtualKeysEnum.VK_MBUTTON, EIkN.lIkR.lEbR.FEbN());

                    AddSpecialKey(VirtualKeysEnum.VK_XBUTTON1, EIkN.lIkR.lEbR.FEbN());
                    AddSpecialKey(VirtualKeysEnum.VK_XBUTTON2, EIkN.lIkR.lEbR.FEbN());
                }

                // MouseOnly stops here, so its menu holds only the five mouse buttons.
                if (inputMode == BFHotKeyHelpersInputModeEnum.MouseOnly)
                {
                    return;
                }

                // An uEr7 item goes between the mouse group and the keyboard groups only when both
                // groups are present. KeyboardOnly starts directly with the media keys.
                if (inputMode == BFHotKeyHelpersInputModeEnum.KeyboardAndMouse)
                {
                    mnuSpecial.Items.Add(new uEr7());
                }

                //Media controls

                AddSpecialKey(VirtualKeysEnum.VK_MEDIA_NEXT_TRACK, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_MEDIA_PREV_TRACK, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_MEDIA_PLAY_PAUSE, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_MEDIA_STOP, EIkN.lIkR.KEGw.kEGp());

                mnuSpecial.Items.Add(new uEr7());

                AddSpecialKey(VirtualKeysEnum.VK_VOLUME_UP, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_VOLUME_DOWN, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_VOLUME_MUTE, EIkN.lIkR.KEGw.kEGp());

                mnuSpecial.Items.Add(new uEr7());

                //Browser controls

                AddSpecialKey(VirtualKeysEnum.VK_BROWSER_BACK, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_BROWSER_FORWARD, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_BROWSER_FAVORITES, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_BROWSER_HOME, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_BROWSER_REFRESH, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_BROWSER_SEARCH, EIkN.lIkR.KEGw.kEGp());
                AddSpecialKey(VirtualKeysEnum.VK_BROWSER_STOP, EIkN.lIkR.KEGw.kEGp());

                // Lock, print and left/right modifier keys are offered only when BFData.TIsX is
                // set and its ProductID equals the enum value tested here. Otherwise the menu ends
                // after the browser keys.
                if (BFData.TIsX != null && BFData.TIsX.ProductID == BFProductID.VoiceBot)
                {
                    mnuSpecial.Items.Add(new uEr7());

                    AddSpecialKey(VirtualKeysEnum.VK_CAPITAL, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_NUMLOCK, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_SCROLL, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_PAUSE, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_SNAPSHOT, EIkN.lIkR.KEGw.kEGp());

                    mnuSpecial.Items.Add(new uEr7());

                    //Key modifiers

                    AddSpecialKey(VirtualKeysEnum.VK_LMENU, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_RMENU, EIkN.lIkR.KEGw.kEGp());

                    AddSpecialKey(VirtualKeysEnum.VK_LCONTROL, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_RCONTROL, EIkN.lIkR.KEGw.kEGp());

                    AddSpecialKey(VirtualKeysEnum.VK_LSHIFT, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_RSHIFT, EIkN.lIkR.KEGw.kEGp());

                    AddSpecialKey(VirtualKeysEnum.VK_LWIN, EIkN.lIkR.KEGw.kEGp());
                    AddSpecialKey(VirtualKeysEnum.VK_RWIN, EIkN.lIkR.KEGw.kEGp());
                }
            }
            catch (Exception e)
            {
                // A failure part way through is logged and not rethrown. Fields and menu items set
                // before the exception stay as they are.
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(1163787770 << 6 ^ 1561745752 ^ BnLs.inLf.pn4Q.RnLG), InH5.AnHh.KnQX(-70070245 ^ -1549233989 ^ BnLs.inLf.pn4Q.An4B), 173);
            }
        }

        /// <summary>
        /// Each menu item gets its own HIWp, built with a false second argument and labeled with
        /// HotKeyHelpers.USQ's text for that key. The same instance is stored in Tag so
        /// mnuSpecial_Opening can compare it with CurrentKey.
        /// </summary>
        private void AddSpecialKey(VirtualKeysEnum keyCode, FIma image)
        {
            HIWp key = new HIWp(keyCode, false);

            kEvU m = new kEvU(VALBEBEX.HotKeyHelpers.USQ(key), image);
            m.Tag = key;

            // The handler captures that item's key. After a click, CurrentKey and the item's Tag
            // refer to the same HIWp object.
            m.Click += (_, __) =>
                {
                    CurrentKey = key;
                    UpdateKeyImages();
                };


            mnuSpecial.Items.Add(m);
        }



        /// <summary>
        /// Reset this UserControl to its initial state.
        /// </summary>
        public new void Reset()
        {
            // Clears the key, which also empties the box, and then the modifiers. Because this is
            // declared with new, it does not replace the base class's Reset and runs only when
            // called through this type.
            try
            {
                CurrentKey = new HIWp();
                keyModifiers.Reset();
            }
            catch (Exception e)
            {
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-706711971 ^ -1824863236 ^ BnLs.inLf.pn4Q.Yn4U), InH5.AnHh.KnQX(-1141904921 ^ -990547702 ^ BnLs.inLf.pn4Q.xn4y), 201);
            }
        }



        /// <summary>
        /// Get the hot key combination in this UserControl.
        /// </summary>
        /// <param name="hotKeyCombo">The hot key combination.</param>
        /// <param name="hasModifierKey">True if hotKeyCombo has a valid modifier key, False otherwise.</param>
        /// <returns>True if function succeeds, False otherwise.</returns>
        /// <seealso cref="Setup"/>
        public bool GetHotKeyCombo(out string hotKeyCombo, out bool hasModifierKey)
        {
            // Only Setup assigns ownerForm, so calling this first throws. The catch below then
            // logs the error and returns false with empty outputs.
            try
            {
                if (ownerForm == null)
                {
                    throw (new Exception("Class is not set up."));
                }

                // hasModifierKey is computed before any return, so every path that leaves through
                // the try block reports it.
                hasModifierKey = (IsCtrlSelected || IsAltSelected || IsShiftSelected || IsWinSelected);

                // With no modifier and no key, the method returns true and a string from
                // InH5.AnHh.KnQX. An empty selection is treated as success rather than an error.
                if (!hasModifierKey && CurrentKey.VIWV == 0)
                {
                    hotKeyCombo = InH5.AnHh.KnQX(~2087252623 ^ -1499435497 ^ BnLs.inLf.pn4Q.YnLz);
                    return true;
                }

                // At this point at least one modifier is set. In ShowRequired mode a missing key
                // code raises a blocking message, returns focus to the box, and returns false with
                // an empty combo.
                if (keyCodeMode == BFHotKeyHelpersKeyCodeModeEnum.ShowRequired && CurrentKey.VIWV == 0)
                {
                    TIS2.NIS0(ownerForm.vpT, linkHelp, ownerForm, BFMessageBlockModeEnum.Block, ownerForm.vpT.bIs1().OIdD(Vj8.Key.BFHotKey_ErrorInvalidKeyCombo), BFMessageFocusModeEnum.DoNothing);
                    hotKeyCombo = "";
                    txtHotKey.Focus();
                    return false;
                }

                // The prefix is built in a fixed order, then the key text from CurrentKey.EIWa()
                // is appended. For example, with Ctrl and Shift set, the string starts "CTRL +
                // SHIFT + ".
                hotKeyCombo = "";

                if (IsCtrlSelected)
                {
                    hotKeyCombo += "CTRL + ";
                }

                if (IsAltSelected)
                {
                    hotKeyCombo += "ALT + ";
                }

                if (IsShiftSelected)
                {
                    hotKeyCombo += "SHIFT + ";
                }

                if (IsWinSelected)
                {
                    hotKeyCombo += "WIN + ";
                }

                hotKeyCombo += CurrentKey.EIWa();

                string errorMessage;
                bool c;

                // FormatHotKey rewrites hotKeyCombo in place, passing keyCodeMode. An empty result
                // is how a rejected combo is detected below, and errorMessage carries the text to
                // show.
                VALBEBEX.HotKeyHelpers.FormatHotKey(null, ref hotKeyCombo, true, keyCodeMode, out c, out errorMessage);

                // hotKeyCombo is already empty on this path, so callers get false plus an empty
                // combo, the same as the other failure returns.
                if (hotKeyCombo.Length == 0)
                {
                    TIS2.NIS0(ownerForm.vpT, linkHelp, ownerForm, BFMessageBlockModeEnum.Block, errorMessage, BFMessageFocusModeEnum.DoNothing);
                    return false;
                }

                // The reserved check runs only on a combo that formatted successfully.
                if (VALBEBEX.HotKeyHelpers.IsKeyComboSystemReserved(checkReservedMode, hotKeyCombo))
                {
                    TIS2.NIS0(ownerForm.vpT, linkHelp, ownerForm, BFMessageBlockModeEnum.Block, ownerForm.vpT.bIs1().OIdD(Vj8.Key.BFHotKey_ErrorSystemReserved), BFMessageFocusModeEnum.DoNothing);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // Both out values are reset here, so callers see an empty combo and no modifier
                // after any exception.
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1295009747 ^ 1342986330 ^ -1799117014 ^ BnLs.inLf.pn4Q.Rn47), InH5.AnHh.KnQX(1747777553 ^ 481301525 ^ BnLs.inLf.pn4Q.tnLM), 257);
                hotKeyCombo = "";
                hasModifierKey = false;
                return false;
            }
        }




		#endregion




		#region "Message Handlers"

        protected override bool ProcessCmdKey(ref Message msg, Keys keyDataDONOTUSE)
        {
            // ProcessCmdKey runs before the focused control's own key handling, so keys such as
            // Tab and Enter can be recorded instead of moving focus or pressing a default button.
            // Any message that fails a gate below is passed to the base class unchanged.
            try
            {
                VirtualKeysEnum keyCode;
                bool hasModifierKey;

                if (inputMode != BFHotKeyHelpersInputModeEnum.KeyboardOnly && inputMode != BFHotKeyHelpersInputModeEnum.KeyboardAndMouse)
                {
                    return base.ProcessCmdKey(ref msg, keyDataDONOTUSE);
                }

                if (msg.Msg != WM_KEYDOWN && msg.Msg != WM_SYSKEYDOWN)
                {
                    return base.ProcessCmdKey(ref msg, keyDataDONOTUSE);
                }

                if (!txtHotKey.Focused)
                {
                    return base.ProcessCmdKey(ref msg, keyDataDONOTUSE);
                }

                // For WM_KEYDOWN and WM_SYSKEYDOWN, WParam carries the virtual-key code.
                keyCode = (VirtualKeysEnum)((UInt32)msg.WParam);

                // Zero, mouse codes and all Ctrl, Alt, Shift and Win variants fall through to the
                // base class. Pressing a modifier alone therefore never replaces the stored key,
                // because modifiers belong to keyModifiers and mouse buttons to
                // txtHotKey_MouseDown.
                if (keyCode == 0 || keyCode == VirtualKeysEnum.VK_LBUTTON || keyCode == VirtualKeysEnum.VK_MBUTTON || keyCode == VirtualKeysEnum.VK_RBUTTON || keyCode == VirtualKeysEnum.VK_XBUTTON1 || keyCode == VirtualKeysEnum.VK_XBUTTON2 || keyCode == VirtualKeysEnum.VK_CONTROL || keyCode == VirtualKeysEnum.VK_LCONTROL || keyCode == VirtualKeysEnum.VK_RCONTROL || keyCode == VirtualKeysEnum.VK_MENU || keyCode == VirtualKeysEnum.VK_LMENU || keyCode == VirtualKeysEnum.VK_RMENU || keyCode == VirtualKeysEnum.VK_SHIFT || keyCode == VirtualKeysEnum.VK_LSHIFT || keyCode == VirtualKeysEnum.VK_RSHIFT || keyCode == VirtualKeysEnum.VK_LWIN || keyCode == VirtualKeysEnum.VK_RWIN)
                {
                    return base.ProcessCmdKey(ref msg, keyDataDONOTUSE);
                }

                hasModifierKey = false;

                // The LParam bits are decoded so the extended-key flag can be read. For Enter,
                // that flag is set by the numeric keypad key and not by the main key.
                WMKeyDownLParam keyDownLParam = new WMKeyDownLParam(G9H.L9r.D9O(msg.LParam.ToInt64()));

                // Only keypad Enter builds its HIWp with true as the second argument, so it is
                // stored as a different key from the main Enter.
                if (keyDownLParam.ExtendedKey && keyCode == VirtualKeysEnum.VK_RETURN)
                {
                    hasModifierKey = true;
                }

                CurrentKey = new HIWp(keyCode, hasModifierKey);
                UpdateKeyImages();

                // Returning true marks the key as handled, so the read-only box and the form do
                // not act on it.
                return true;
            }
            catch (Exception e)
            {
                wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-385063868 ^ -201238437 ^ BnLs.inLf.pn4Q.HnLV), InH5.AnHh.KnQX(1178697754 ^ 1184736284 ^ BnLs.inLf.pn4Q.FnWl), 317);
                // After a logged failure the message still goes to the base class, so a failing
                // key press keeps its default handling.
                return base.ProcessCmdKey(ref msg, keyDataDONOTUSE);
            }
        }

        /// <summary>
        /// Active only in MouseOnly and KeyboardAndMouse. Any of the five buttons replaces
        /// CurrentKey, including the left click that focuses the box. Other buttons leave the key
        /// as it is, but the images are still refreshed.
        /// </summary>
        private void txtHotKey_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (inputMode != BFHotKeyHelpersInputModeEnum.MouseOnly)
                {
                    if (inputMode != BFHotKeyHelpersInputModeEnum.KeyboardAndMouse)
                    {
                        return;
                    }
                }

                if (e.Button == MouseButtons.Left)
                {
                    CurrentKey = new HIWp(VirtualKeysEnum.VK_LBUTTON, false);
                }
                else if (e.Button == MouseButtons.Middle)
                {
                    CurrentKey = new HIWp(VirtualKeysEnum.VK_MBUTTON, false);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    CurrentKey = new HIWp(VirtualKeysEnum.VK_RBUTTON, false);
                }
                else if (e.Button == MouseButtons.XButton1)
                {
                    CurrentKey = new HIWp(VirtualKeysEnum.VK_XBUTTON1, false);
                }
                else if (e.Button == MouseButtons.XButton2)
                {
                    CurrentKey = new HIWp(VirtualKeysEnum.VK_XBUTTON2, false);
                }

                UpdateKeyImages();
            }
            catch (Exception x)
            {
                wITl.VITc("", x, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(-1491047622 ^ -373692378 ^ BnLs.inLf.pn4Q.Qn4F), InH5.AnHh.KnQX(1219370206 >> 2 ^ 776290775 ^ BnLs.inLf.pn4Q.SnW4), 344);
            }
        }

        /// <summary>
        /// Wired to btnRemove.Click in InitializeComponent. It clears both the key and the
        /// modifiers.
        /// </summary>
        private void btnClear_Click(System.Object sender, System.EventArgs e)
        {
            Reset();
        }


        /// <summary>
        /// Before the menu shows, each kEvU item that has an HIWp in Tag is checked when its VIWV
        /// and jIWt both match CurrentKey. Untagged entries such as the uEr7 items are skipped. A
        /// Tag that is not an HIWp ends the loop, leaving any later items as they were.
        /// </summary>
        private void mnuSpecial_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                foreach (ToolStripItem item in mnuSpecial.Items)
                {
                    if (item.Tag == null)
                    {
                        continue;
                    }

                    kEvU hk = item as kEvU;

                    if (hk == null)
                    {
                        continue;
                    }

                    HIWp keyInfo = item.Tag as HIWp;
                    if (keyInfo == null)
                    {
                        return;
                    }

                    hk.Checked = (keyInfo.VIWV == CurrentKey.VIWV && keyInfo.jIWt == CurrentKey.jIWt);
                }
            }
            catch (Exception x)
            {
                wITl.VITc("", x, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true, InH5.AnHh.KnQX(~-1843635351 ^ 382065827 ^ BnLs.inLf.pn4Q.rnWv), InH5.AnHh.KnQX(unchecked(-1062859103 - 1971209275) ^ 1262025990 ^ BnLs.inLf.pn4Q.VnWS), 373);
            }
        }

		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">The Windows message to process.</param>
		protected override void WndProc(ref Message m)
		{
			// FT9.xTA.sTN sees every message first. When it returns true, the message counts as
			// handled and base.WndProc is not called.
			if (FT9.xTA.sTN(m, true, false, true))
			{
				return;
			}

			base.WndProc(ref m);
		}


		/// <summary>
		/// Notify the control that Language, User theme, or DPI has possibly changed and redraw the control.
		/// </summary>
		public override BFPublicEnums.OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(fIgK monitorScale)
		{
            // Before the base redraw, BackColorOVERRIDE is set to the colour returned by
            // FindParentControlWithBackColour. The found control in c is not used.
            Control c;

            this.BackColorOVERRIDE = QUARERA.WindowsFormsExtensions.FindParentControlWithBackColour(this, out c, false);

			return base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);
		}

		#endregion


        #region "Designer"

        /// <summary>
        /// The components container owns mnuSpecial, because the menu was created with it, so
        /// disposing the container disposes the menu as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: keyModifiers fills the top 48 pixels. The text box row sits at y 56, with
        /// btnSpecial and btnRemove anchored to its right, and the label at y 80, in a 376 by 104
        /// control. Setup collapses this row in ShowNotAllowed mode. btnSpecial.fjH1 links the
        /// button to mnuSpecial. The box is read-only and accepts Tab and Enter, so its text
        /// changes only through CurrentKey. btnRemove's Click runs btnClear_Click, and Load runs
        /// GjDc_Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblHotKey = new Nj96();
            btnRemove = new djYV();
            btnSpecial = new TjHM();
            mnuSpecial = new yjvV(components);
            txtHotKey = new BFTextBox();
            keyModifiers = new cj0r();
            SuspendLayout();
            //
            // lblHotKey
            //
            lblHotKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblHotKey.Location = new System.Drawing.Point(0, 80);
            lblHotKey.Name = InH5.AnHh.KnQX(unchecked(-(-1639238368)) ^ 348910014 ^ BnLs.inLf.pn4Q.cn4i);
            lblHotKey.Size = new System.Drawing.Size(376, 24);
            lblHotKey.TabIndex = 10;
            lblHotKey.Text = InH5.AnHh.KnQX(693565282 ^ 808766241 ^ BnLs.inLf.pn4Q.cnWU);
            lblHotKey.uj9v = ContentAlignment.MiddleLeft;
            //
            // btnRemove
            //
            btnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemove.Location = new System.Drawing.Point(288, 56);
            btnRemove.Name = InH5.AnHh.KnQX(-1862942099 ^ -1039526096 ^ BnLs.inLf.pn4Q.Wn4R);
            btnRemove.Size = new System.Drawing.Size(88, 24);
            btnRemove.TabIndex = 2;
            btnRemove.Text = InH5.AnHh.KnQX(-1903482288 ^ -242107217 ^ BnLs.inLf.pn4Q.xn4y);
            btnRemove.Click += new System.EventHandler(btnClear_Click);
            //
            // btnSpecial
            //
            btnSpecial.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSpecial.fjH1 = mnuSpecial;
            btnSpecial.Location = new System.Drawing.Point(256, 56);
            btnSpecial.Name = InH5.AnHh.KnQX(994190425 << 6 ^ -142536976 ^ BnLs.inLf.pn4Q.bnLO);
            btnSpecial.Size = new System.Drawing.Size(24, 24);
            btnSpecial.TabIndex = 1;
            //
            // mnuSpecial
            //
            mnuSpecial.Name = InH5.AnHh.KnQX(unchecked(1137618425 + 1594448452) ^ -234203282 ^ BnLs.inLf.pn4Q.UnWX);
            mnuSpecial.Size = new System.Drawing.Size(61, 4);
            mnuSpecial.Opening += new System.ComponentModel.CancelEventHandler(mnuSpecial_Opening);
            //
            // txtHotKey
            //
            txtHotKey.AcceptsReturn = true;
            txtHotKey.AcceptsTab = true;
            txtHotKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtHotKey.Location = new System.Drawing.Point(0, 56);
            txtHotKey.Name = InH5.AnHh.KnQX(-680101930 << 1 ^ -1873590264 ^ BnLs.inLf.pn4Q.Gn4D);
            txtHotKey.ReadOnly = true;
            txtHotKey.Size = new System.Drawing.Size(248, 24);
            txtHotKey.TabIndex = 0;
            txtHotKey.MouseDown += new System.Windows.Forms.MouseEventHandler(txtHotKey_MouseDown);
            //
            // keyModifiers
            //
            keyModifiers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            keyModifiers.Location = new System.Drawing.Point(0, 0);
            keyModifiers.Name = InH5.AnHh.KnQX(unchecked(1362685118 - -2099087053) ^ -791597422 ^ BnLs.inLf.pn4Q.xnW0);
            keyModifiers.Size = new System.Drawing.Size(376, 48);
            keyModifiers.TabIndex = 112;
            //
            // GjDc
            //
            Controls.Add(keyModifiers);
            Controls.Add(btnRemove);
            Controls.Add(btnSpecial);
            Controls.Add(txtHotKey);
            Controls.Add(lblHotKey);
            Name = InH5.AnHh.KnQX(-1969844227 ^ -1233633279 ^ 2006232379 ^ BnLs.inLf.pn4Q.Bn4X);
            Size = new System.Drawing.Size(376, 104);
            Load += new System.EventHandler(GjDc_Load);
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets Bjnc and SjnT to Padding.Empty. The ijDK and JjD5 setters write these same two
        /// members.
        /// </summary>
        private void ResetPadding()
        {
            Bjnc = Padding.Empty;
            SjnT = Padding.Empty;
        }

        #endregion


        #region "Hidden Properties"

        /// <summary>
        /// The members below are hidden from designers, editors and binding. Some expose base
        /// members read-only, such as fjDC returning VjEG, while others pair a getter on one base
        /// member with a setter on another.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Font fjDC
        {
            get
            {
                return VjEG;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Font HjDA
        {
            set
            {
                SjEb = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true), DefaultValue(false)]
        public bool qjDR
        {
            get
            {
                return ejnl;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Padding djDf
        {
            get
            {
                return cjnj;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Padding ijDK
        {
            get
            {
                return cjnj;
            }

            set
            {
                Bjnc = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Padding fjD7
        {
            get
            {
                return Fjn6;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Padding JjD5
        {
            get
            {
                return Fjn6;
            }

            set
            {
                SjnT = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Color NjDi
        {
            get
            {
                return sjnU;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Color njDZ
        {
            get
            {
                return Ajng;
            }
        }

        /// <summary>
        /// Sets base.BackColorOVERRIDE and ljnh to the same colour, then invalidates so the control
        /// repaints at once.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Color mjDk
        {
            get
            {
                return sjnU;
            }

            set
            {
                base.BackColorOVERRIDE = value;
                ljnh = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hides the base BackColorOVERRIDE and writes ljnh as well, without invalidating.
        /// ThemeOrLanguageOrDpiChangedUITHREADONLY assigns through this property, and its base call
        /// then redraws.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public new Color BackColorOVERRIDE
        {
            get
            {
                return sjnU;
            }

            set
            {
                base.BackColorOVERRIDE = value;
                ljnh = value;
            }
        }

        /// <summary>
        /// Fore-colour counterpart of mjDk: it sets base.ForeColorOVERRIDE and Rjn5 together and
        /// invalidates.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Color JjDa
        {
            get
            {
                return Ajng;
            }

            set
            {
                base.ForeColorOVERRIDE = value;
                Rjn5 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Like JjDa, but without invalidating, matching BackColorOVERRIDE above.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public new Color ForeColorOVERRIDE
        {
            get
            {
                return Ajng;
            }

            set
            {
                base.ForeColorOVERRIDE = value;
                Rjn5 = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Image ljD8
        {
            get
            {
                return fjnW;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public ImageLayout DjDo
        {
            get
            {
                return NjnD;
            }
        }

        /// <summary>
        /// The getter reads fjnW, the same member ljD8 exposes, while the setter writes gjnA.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public Image CjDb
        {
            get
            {
                return fjnW;
            }

            set
            {
                gjnA = value;
            }
        }

        /// <summary>
        /// The getter reads NjnD, as DjDo does, while the setter writes ujnN.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(false)]
        [ReadOnly(true)]
        public ImageLayout QjCI
        {
            get
            {
                return NjnD;
            }

            set
            {
                ujnN = value;
            }
        }

        #endregion
	}
}
