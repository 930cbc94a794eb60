/*
 * Holds one named key combination and registers it as a system-wide hot key on an owner window
 * through BFNativeMethods.RegisterHotKey, and later unregisters it. Bind always calls Unbind
 * first. It then splits the semicolon-separated combination into modifier flags and a final key,
 * takes a new id from a static counter shared by every instance, and stores the window handle so
 * Unbind can release the same registration. A HotKeyId of 0 with a zero handle marks the unbound
 * state. Both methods return to that state on failure and log the error instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using ElvoRio;
using BFClientTools.BFNativeEnums;
using static ElvoRio.BFNativeEnums;

namespace ES6 {
    public class iSY {
        /// <summary>
        /// Shared across all instances and pre-incremented in Bind, so the first id handed out is 1
        /// and 0 stays free to mean "not registered".
        /// </summary>
        private static int s_lastHotKeyId;

        public readonly Guid Id;
        public string Name;
        public string KeyCombination;
        internal readonly zIfU.BFData.zEpr PrimaryHandler;
        internal readonly zIfU.BFData.AEpH SecondaryHandler;

        internal readonly object Tag;
        internal int HotKeyId;
        private IntPtr _windowHandle = IntPtr.Zero;
        private static iSY s_instance;

        /// <summary>
        /// A Guid.Empty id is replaced by a generated one. keys must be non-null because Trim is
        /// called on it, and the literal "None" is turned into an empty string, meaning no hot key.
        /// </summary>
        internal iSY(Guid a, string name, string keys, object b, zIfU.BFData.zEpr c, zIfU.BFData.AEpH d) {
            Id = Guid.Empty;
            Name = "";
            KeyCombination = "";

            if (a == Guid.Empty) {
                Id = oIjj.IIjI.sIjE();
            }
            else {
                Id = a;
            }

            Name = name;
            KeyCombination = keys.Trim();

            if (KeyCombination.Equals("None")) {
                KeyCombination = "";
            }

            Tag = b;
            PrimaryHandler = c;
            SecondaryHandler = d;

            HotKeyId = 0;
            _windowHandle = IntPtr.Zero;
        }

        internal bool Bind(zIfU.BFData bfData, ValtaRel.ThemedForm owner, string reason) {
            try {
                Unbind("rebinding: running Unbind for " + reason);

                if (owner == null) {
                    throw new Exception("non-null owner required");
                }

                // KeyCombination is a public field and may have been reassigned since
                // construction, so the "None" check is repeated here.
                if (KeyCombination.Equals("None")) {
                    KeyCombination = "";
                }

                // An empty combination counts as success with nothing registered, because the
                // Unbind call above has already released any earlier registration.
                if (KeyCombination.Length == 0) {
                    return true;
                }

                // "Ctrl;Shift;F5" gives three parts. Empty entries are dropped, so ";;" gives zero
                // parts and fails the count check.
                string[] parts = KeyCombination.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 1 || parts.Length > 4) {
                    throw new Exception(bfData.bIs1().OIdD(ijx.Vj8.Key.BFHotKey_ErrorIncorrectNumberElements, Array.Empty<object>()));
                }

                RegisterHotKeyFlags modifiers = RegisterHotKeyFlags.None;
                int modifierCount = 0;

                // Each part is tested against all four modifier names, ignoring case. A repeated
                // modifier raises the count again even though the flag does not change.
                foreach (string part in parts) {
                    string trimmed = part.Trim();

                    if (trimmed.Equals("Alt", StringComparison.OrdinalIgnoreCase)) {
                        modifierCount++;
                        modifiers |= RegisterHotKeyFlags.MOD_ALT;
                    }
                    if (trimmed.Equals("Ctrl", StringComparison.OrdinalIgnoreCase)) {
                        modifierCount++;
                        modifiers |= RegisterHotKeyFlags.MOD_CONTROL;
                    }
                    if (trimmed.Equals("Shift", StringComparison.OrdinalIgnoreCase)) {
                        modifierCount++;
                        modifiers |= RegisterHotKeyFlags.MOD_SHIFT;
                    }
                    if (trimmed.Equals("Win", StringComparison.OrdinalIgnoreCase)) {
                        modifierCount++;
                        modifiers |= RegisterHotKeyFlags.MOD_WIN;
                    }
                }

                // Only the last part is treated as the key; other non-modifier parts are ignored.
                // A zero result rejects the combination.
                VirtualKeysEnum key = (VirtualKeysEnum)(uint)G9H.L9r.A9B(parts[parts.Length - 1]);
                if (key == 0) {
                    throw new Exception(bfData.bIs1().OIdD(ijx.Vj8.Key.BFHotKey_ErrorIncorrectKeyValue, Array.Empty<object>()));
                }

                // Rejects more than three modifiers, or a combination made only of modifiers. For
                // "Ctrl;Shift;F5" the count is 2 against 3 parts, so it passes; "Ctrl;Alt" gives 2
                // against 2, so it fails.
                if (modifierCount > 3 || modifierCount == parts.Length) {
                    throw new Exception(bfData.bIs1().OIdD(ijx.Vj8.Key.BFHotKey_ErrorIncorrectNumberKeyMods, Array.Empty<object>()));
                }

                // The id is taken before registration, so a failed attempt still advances the
                // counter.
                HotKeyId = ++s_lastHotKeyId;

                if (!BFNativeMethods.RegisterHotKey(owner.HandleCACHETHREADSAFE, HotKeyId, modifiers, key)) {
                    throw new Exception("failed to register hot key");
                }

                // Stored only after registration succeeds, so Unbind has the exact handle the id
                // was registered against.
                _windowHandle = owner.HandleCACHETHREADSAFE;

                dITI.wITl.VITc($"Bound hot key for ⇦⇨{Name}⇦:  ⇦⇨{KeyCombination}⇦  id: {o5T.t5X.e52(HotKeyId, null)}  modifiers: {modifiers}  key: {key}  reason: {reason}",
                    null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important,
                    true, true, "HotKeys", "Hot Key Binding");

                return true;
            }
            catch (Exception e) {
                dITI.wITl.VITc("Failed to bind hot key:  " + reason, e,
                    BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important,
                    true, true, "HotKeys", "Hot Key Binding");

                HotKeyId = 0; //0 - no Unbind action;
                _windowHandle = IntPtr.Zero;

                return false;
            }
        }

        /// <summary>
        /// Every path ends in the unbound state. Only a non-zero id with a stored handle reaches
        /// UnregisterHotKey, and a failed unregister is logged and returns false.
        /// </summary>
        internal bool Unbind(string reason) {
            try {
                if (HotKeyId == 0) {
                    HotKeyId = 0; //set 0 to ensure you don't try to Unhotkey
                }
                else if (_windowHandle == IntPtr.Zero) {
                    HotKeyId = 0;
                }
                else {
                    if (!BFNativeMethods.UnregisterHotKey(_windowHandle, HotKeyId)) {
                        throw new Exception("failed to Unbind");
                    }

                    dITI.wITl.VITc($"Unbound hot key for ⇦⇨{Name}⇦:  ⇦⇨{KeyCombination}⇦  id: {o5T.t5X.e52(HotKeyId, null)}  reason: {reason}",
                        null, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important,
                        true, true, "HotKeys", "Hot Key Binding");
                }

                // Cleared on the success path too, so a second Unbind call does nothing.
                _windowHandle = IntPtr.Zero;
                HotKeyId = 0;

                return true;
            }
            catch (Exception e1) {
                dITI.wITl.VITc("Failed to unbind hot key:  " + reason, e1,
                    BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important,
                    true, true, "HotKeys", "Hot Key Binding");

                HotKeyId = 0;
                _windowHandle = IntPtr.Zero;

                return false;
            }
        }

        public override string ToString() {
            return Name + " | " + KeyCombination;
        }

        internal static bool IsInstanceNull() {
            return s_instance == null;
        }

        internal static iSY GetInstance() {
            return s_instance;
        }
    }
}
