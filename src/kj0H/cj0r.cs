using System;
using System.Drawing;
using System.Windows.Forms;

using qMW;

namespace kj0H
{
    /// <summary>
    /// The modifier keys of a hot key (CTRL, ALT, SHIFT, WIN), each a key that toggles on a click.
    /// The hot key box (FjDY.GjDc) loads them from a combination such as "CTRL + ALT + F5" and reads
    /// them back when it builds the combination.
    /// </summary>
    public class cj0r : mjEy.vjEZ
    {
        /// <summary>CTRL is chosen.</summary>
        public bool DjAY;
        /// <summary>SHIFT is chosen.</summary>
        public bool gjAd;
        /// <summary>WIN is chosen.</summary>
        public bool jjAX;
        /// <summary>ALT is chosen.</summary>
        public bool RjA6;

        private readonly CheckBox keyCtrl;
        private readonly CheckBox keyAlt;
        private readonly CheckBox keyShift;
        private readonly CheckBox keyWin;

        public cj0r()
        {
            Bjnc = Padding.Empty;
            SjnT = Padding.Empty;

            // The keys stand in the order the combination names them: CTRL, ALT, SHIFT, WIN.
            keyCtrl = CreateKey("CTRL", 0, () => DjAY = !DjAY);
            keyAlt = CreateKey("ALT", 96, () => RjA6 = !RjA6);
            keyShift = CreateKey("SHIFT", 192, () => gjAd = !gjAd);
            keyWin = CreateKey("WIN", 288, () => jjAX = !jjAX);

            SuspendLayout();
            Controls.Add(keyCtrl);
            Controls.Add(keyAlt);
            Controls.Add(keyShift);
            Controls.Add(keyWin);
            Name = "cj0r";
            Size = new Size(376, 48);
            ResumeLayout(false);
        }

        private CheckBox CreateKey(string text, int left, Action toggle)
        {
            CheckBox key = new CheckBox
            {
                Appearance = Appearance.Button,
                AutoCheck = false,
                Cursor = Cursors.Hand,
                Location = new Point(left, 0),
                Size = new Size(88, 48),
                Text = text,
                TextAlign = ContentAlignment.MiddleCenter,
                TabStop = false,
            };
            // A click flips the modifier; the keys then show the new state.
            key.Click += (_, __) =>
            {
                toggle();
                UpdateKeyImages();
            };
            return key;
        }

        /// <summary>
        /// Chooses no modifier.
        /// </summary>
        public void Reset()
        {
            DjAY = false;
            gjAd = false;
            jjAX = false;
            RjA6 = false;
            UpdateKeyImages();
        }

        /// <summary>
        /// Loads the modifiers from a hot key combination: the parts are split on " + " and each
        /// of CTRL, ALT, SHIFT and WIN (any case) is chosen when a part names it; the other parts
        /// (the key itself) are ignored.
        /// </summary>
        public void Setup(string hotKeyCombo)
        {
            try
            {
                DjAY = false;
                gjAd = false;
                jjAX = false;
                RjA6 = false;
                foreach (string part in hotKeyCombo.SplitOrdinalIgnoreCase(" + ", true, false, 0, null))
                {
                    if (part.EqualsOrdinalIgnoreCase("CTRL")) { DjAY = true; }
                    if (part.EqualsOrdinalIgnoreCase("ALT")) { RjA6 = true; }
                    if (part.EqualsOrdinalIgnoreCase("SHIFT")) { gjAd = true; }
                    if (part.EqualsOrdinalIgnoreCase("WIN")) { jjAX = true; }
                }
                UpdateKeyImages();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Shows each key pressed in while its modifier is chosen.
        /// </summary>
        public void UpdateKeyImages()
        {
            try
            {
                keyCtrl.Checked = DjAY;
                keyAlt.Checked = RjA6;
                keyShift.Checked = gjAd;
                keyWin.Checked = jjAX;
                Invalidate(true);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, ElvoRio.BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, ElvoRio.BFPublicEnums.BFLogLevelEnum.L1_Important, true, true);
            }
        }
    }
}
