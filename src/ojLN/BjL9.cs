using System;
using System.Windows.Forms;

namespace ojLN
{
    /// <summary>
    /// A drop-down list of values, each shown by its text (snYZ). SetupRealTime binds it to a
    /// setting: it selects the setting's value, locks the list where the setting is locked or not
    /// allowed, and reports the selection to the caller's handler, first once from the setup call
    /// and then on every change the user makes.
    /// </summary>
    public class BjL9<T> : ComboBox
    {
        /// <summary>An entry: its value (jnYa) and the text shown for it (znYw).</summary>
        public class snYZ
        {
            public readonly T jnYa;
            public readonly string znYw;

            public snYZ(T value, string text)
            {
                jnYa = value;
                znYw = text ?? "";
            }

            public override string ToString()
            {
                return znYw;
            }
        }

        /// <summary>Told of the selected entry: from the setup call (true) or from a change (false).</summary>
        public delegate void SelectionChangedHandler(bool isFromSetupCall, snYZ value);

        private SelectionChangedHandler selectionChanged;
        private bool isSettingUp;

        public BjL9()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>The number of entries.</summary>
        public int ajLb => Items.Count;

        /// <summary>The selected entry; null when none is selected.</summary>
        public new snYZ SelectedItem => base.SelectedItem as snYZ;

        public void ClearItems()
        {
            Items.Clear();
        }

        /// <summary>
        /// Adds an entry for the value with its text. The entries show their text only; the icon
        /// arguments are the caller's choice of picture, which this list does not draw.
        /// </summary>
        public void AddItem(bool invokeChecksOnce, T value, string text, bool displayIcon = false, tImq.FIma displayIconObject = null)
        {
            Items.Add(new snYZ(value, text));
        }

        /// <summary>Selects the first entry holding the value; none when no entry holds it.</summary>
        public void SelectValue(T value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] is snYZ item && Equals(item.jnYa, value))
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = -1;
        }

        /// <summary>
        /// Binds the list to a setting's state: the caption control gets the caption's text, the
        /// value is selected, and the list is enabled only on a new enough OS, where the setting is
        /// allowed and not locked, and while enabledWhen (when given) answers true. A locked
        /// setting adds the lock notice to lockLabel. The handler is then told of the selection
        /// once with isFromSetupCall true, and of each later change with false.
        /// </summary>
        public void SetupRealTime(ijx.Vj8.Key? captionKey, Control captionControl, T value, ElvoRio.BFPublicEnums.BFOSVersionEnum minimumOSVersion, bool isAllowed, bool isLocked, Hj9d.Nj96 lockLabel, SelectionChangedHandler onSelectionChanged, UTv.xTF.nEiQ enabledWhen)
        {
            try
            {
                isSettingUp = true;
                selectionChanged = onSelectionChanged;
                if (captionKey.HasValue && captionControl != null && zIfU.BFData.TIsX != null)
                {
                    captionControl.Text = zIfU.BFData.TIsX.bIs1().OIdD(captionKey.Value);
                }
                SelectValue(value);
                bool osSupported = (int)oIRR.hIR9.tIRZ() >= (int)minimumOSVersion;
                Enabled = osSupported && isAllowed && !isLocked && (enabledWhen == null || enabledWhen());
                if (isLocked && lockLabel != null)
                {
                    zIfU.BFData.TIsX?.SettingADMShowLocked(true, lockLabel);
                }
                selectionChanged?.Invoke(true, SelectedItem);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                isSettingUp = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (isSettingUp)
            {
                return;
            }
            try
            {
                selectionChanged?.Invoke(false, SelectedItem);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
