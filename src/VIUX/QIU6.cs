/*
 * Shows a modal prompt with a list of choices and reports the text and value of the entry that was
 * picked. ShowPrompt gives a DialogPresenter a factory that builds the form, and when the result
 * is OK it reads selectedItem back from the shown form. Button_Click fills selectedItem, but only
 * for an OK button and only after the button's optional delegate has agreed to close. Each method
 * catches its own exceptions and logs them through dITI.wITl.VITc, so a failure ends in a false
 * return or in a dialog that stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BFClientTools.BFPublicEnums;
using System.Windows.Forms;
using ojLN;
using ujYt;
using zIfU;
using UTv.xTF;
using AIgY;
using hIgO;
using ValtaRel;

namespace VIUX
{
    public partial class QIU6<TValue> : ThemedForm
    {
        private readonly BjL9<TValue> lstChoices;
        /// <summary>
        /// Stays null until an OK button is pressed; ShowPrompt treats null as no selection and
        /// returns false.
        /// </summary>
        private BjL9<TValue>.snYZ selectedItem = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns true only when the dialog closes with OK and an item is selected; on every other
        /// path, including a caught exception, returnText is "" and returnValue is default(TValue).
        /// </summary>
        public static bool ShowPrompt(BFData bfData, ThemedForm owner, BFMessageBlockModeEnum blockMode, BFMessageFocusModeEnum focusMode, string message, List<BjL9<TValue>.snYZ> listItems, TValue valueDefaultSelect, bool needTopMostNoOwner, out string returnText, out TValue returnValue)
        {
            try
            {
                if (listItems == null)
                {
                    // Thrown inside the try, so the catch logs it and the caller gets false
                    // instead of an exception.
                    throw new Exception($"Developer error (3646) - (TTH01b): The ListItems was not specified");
                }

                var prompt = new GarneNix.MessageBoxes.DialogPresenter(bfData, owner, blockMode, focusMode, needTopMostNoOwner, () => new QIU6<TValue>(bfData, owner, message, listItems, valueDefaultSelect));

                if (prompt.TIgS() == DialogResult.OK)
                {
                    var form = prompt.VIgH as QIU6<TValue>;
                    // Read after the dialog has closed; the field was set by StoreSelectedItem
                    // during the OK click.
                    var selected = form?.selectedItem;

                    if (selected == null)
                    {
                        returnText = "";

                        returnValue = default(TValue);

                        return false;
                    }

                    returnText = selected.znYw;
                    returnValue = selected.jnYa;

                    return true;
                }

                returnText = "";
                returnValue = default(TValue);

                return false;
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);

                returnText = "";
                returnValue = default(TValue);

                return false;
            }
        } // func: ShowPrompt()

        private void Form_Load(object sender, EventArgs e)
        {
        } // func: Form_Load()

        protected override void OnShown(EventArgs e)
        {
            try
            {
                base.OnShown(e);

                // Runs after base.OnShown so the list gets keyboard focus once the form is
                // visible.
                lstChoices?.Focus();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        } // func: OnShown()

        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                var button = sender as ujYt.djYV;

                uIS3.kIS5 buttonInfo = null;

                if (sender is ujYt.djYV)
                {
                    buttonInfo = button?.Tag as uIS3.kIS5;
                }
                else
                {
                    buttonInfo = null;
                }

                if (buttonInfo == null)
                {
                    throw new Exception($"Developer error (3618) - (JEeADd): Your button did not contain the delegate/dialogresult");
                }

                // A delegate that returns false vetoes the click, so the dialog stays open and no
                // result is stored.
                if (buttonInfo.dISM != null && !buttonInfo.dISM.Invoke())
                {
                    return;
                }

                if (buttonInfo.BISZ == DialogResult.OK)
                {
                    // Stored before Close so that ShowPrompt can still read the selection from the
                    // closed form.
                    StoreSelectedItem();
                } // if: Ok

                this.DialogResult = buttonInfo.BISZ;

                this.Close();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        } // func: Button_Click()

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        } // func: Dispose()

        /// <summary>
        /// Sets up a fixed-size window that cannot be resized and has no minimize or maximize box.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();

            base.ClientSize = new System.Drawing.Size(514, 97);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = "BFFormMessageChoiceList";
            base.Load += new System.EventHandler(Form_Load);

            // 
            // BFFormMessageChoiceList
            // 
            this.Location = new System.Drawing.Point(0, 0);
            this.Text = "";

            base.ResumeLayout(false);
        } // func: InitializeComponent

        private bool StoreSelectedItem()
        {
            // Takes whatever the list has selected, which may be null; the return value is always
            // true.
            selectedItem = lstChoices.SelectedItem;

            return true;
        } // func: StoreSelectedItem()
    }// class: QIU6
}// ns: VIUX
