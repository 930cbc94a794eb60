using System;

namespace DjSS
{
    public partial class fjSU
    {
        /// <summary>Told of the box's state: from the setup call (true) or from a change by the user (false).</summary>
        public delegate void rnYi(bool isFromSetupCall, bool isChecked);

        private YIyE.jIyj boundSetting;
        private rnYi checkedChanged;
        private UTv.xTF.nEiQ enabledWhen;
        private bool isSettingUp;

        /// <summary>
        /// Binds the box to an on/off setting: the box gets the caption's text and the setting's
        /// value, is enabled as SetEnabledFromValues decides, adds the lock notice to lockLabel
        /// where an administrator locked the setting, and tells the handler of its state once
        /// with isFromSetupCall true and of each later change with false.
        /// </summary>
        public void SetupRealTime(ijx.Vj8.Key captionKey, YIyE.jIyj setting, Hj9d.Nj96 lockLabel, rnYi onCheckedChanged, UTv.xTF.nEiQ enabledWhen)
        {
            try
            {
                isSettingUp = true;
                boundSetting = setting;
                checkedChanged = onCheckedChanged;
                this.enabledWhen = enabledWhen;
                if (zIfU.BFData.TIsX != null)
                {
                    Text = zIfU.BFData.TIsX.bIs1().OIdD(captionKey);
                    if (lockLabel != null)
                    {
                        zIfU.BFData.TIsX.SettingADMShowLocked(setting.jIZh(), lockLabel);
                    }
                }
                Checked = setting.PnDx();
                SetEnabledFromValues();
                checkedChanged?.Invoke(true, Checked);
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

        /// <summary>
        /// Enables the box only on an OS new enough for its setting, where the licence check allows
        /// the setting, no administrator locked it, and the enabledWhen given to SetupRealTime (if
        /// any) answers true.
        /// </summary>
        public void SetEnabledFromValues()
        {
            if (boundSetting == null)
            {
                return;
            }
            Enabled = (int)oIRR.hIR9.tIRZ() >= (int)boundSetting.bIZp && boundSetting.XIZk() && !boundSetting.jIZh() && (enabledWhen == null || enabledWhen());
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (isSettingUp)
            {
                return;
            }
            try
            {
                checkedChanged?.Invoke(false, Checked);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
