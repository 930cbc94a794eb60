/*
 * Dialog that lets the user pick a Windows performance counter by category, counter name and
 * optional instance, watch its live values, and set an alert value. Choosing a category refills
 * the counter and instance lists. Every selection change then goes through ResetAndCreateCounter,
 * which clears the session statistics and replaces the shared mPerformanceCounter.
 * TimerUpdateCallback reads that counter, tracks the session minimum and maximum, and feeds the
 * labels and the sparkline. The OK and Cancel handlers copy the choice into the public Selected
 * fields and AlertValue, or blank them, before closing; callers read those fields after the dialog
 * returns.
 */
namespace KtG
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using BFClientTools.BFPublicEnums;

    public class FormPerfMon : GpV.opq
    {
        #region Declarations

        private static readonly Color ScreenUseColor = Color.FromArgb(255, 62, 155, 213);

        /// <summary>
        /// Result fields read after the dialog closes: btnOK_Click fills them from the controls,
        /// btnCancel_Click resets them to empty strings and zero.
        /// </summary>
        public string SelectedCategory;
        public string SelectedCounter;
        public string SelectedInstance;
        public decimal AlertValue;
        private PerformanceCounter mPerformanceCounter;
        /// <summary>
        /// Session minimum; decimal.MaxValue marks that no sample has been taken since the last
        /// ResetAndCreateCounter.
        /// </summary>
        private decimal mSessionMin;
        /// <summary>
        /// Session maximum; starts at zero, so it can only rise, and it also sets the sparkline
        /// ceiling and the Auto threshold.
        /// </summary>
        private decimal mSessionMax;
        private TIpU.wIp2 mTimer;
        private IContainer components;
        private ujYt.djYV btnCancel;
        private ujYt.djYV btnOK;
        private JjQs.gjQf ddlCategory;
        private JjQs.gjQf ddlCounter;
        private JjQs.gjQf ddlInstance;
        private Hj9d.Nj96 lblCategory;
        private Hj9d.Nj96 lblInstance;
        private Hj9d.Nj96 lblCounter;
        private ljZk.XjZm numThreshold;
        private Fjug.EjuS gbValues;
        private Hj9d.Nj96 lblCurrentValue;
        private Hj9d.Nj96 lblCurrentCaption;
        private Hj9d.Nj96 lblMaxValue;
        private Hj9d.Nj96 lblMaxCaption;
        private Hj9d.Nj96 lblMinValue;
        private Hj9d.Nj96 lblMinCaption;
        private Fjug.EjuS gbPerfMon;
        private Fjug.EjuS gbThreshold;
        private EjdW.Ujd4 lblScreenUse;
        private Sjs8.Ojst ucSparkLine;
        private ujYt.djYV btnThresholdAuto;

        internal static FormPerfMon Instance;

        #endregion Declarations

        #region "Constructor + Designer Code"

        internal static bool IsInstanceNull() => Instance == null;

        internal static FormPerfMon GetInstance() { return (Instance); }

        /// <summary>
        /// Releases the timer and the counter on both dispose paths, because they are not held in
        /// components; only the designer container waits for disposing to be true. Any exception is
        /// logged instead of thrown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                STD.DTu.Dispose(ref mTimer);

                PerformanceCounter counter = mPerformanceCounter;
                if (counter is null) { }
                else
                {
                    counter.Dispose();
                }

                // Cleared so a later TimerUpdateCallback finds null and returns early instead of
                // reading a disposed counter.
                mPerformanceCounter = null;

                if (disposing)
                {
                    if (components is not null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            btnCancel = new ujYt.djYV();
            btnOK = new ujYt.djYV();
            ddlCategory = new JjQs.gjQf();
            ddlCounter = new JjQs.gjQf();
            ddlInstance = new JjQs.gjQf();
            lblCategory = new Hj9d.Nj96();
            lblInstance = new Hj9d.Nj96();
            lblCounter = new Hj9d.Nj96();
            numThreshold = new ljZk.XjZm();
            gbValues = new Fjug.EjuS();
            lblCurrentValue = new Hj9d.Nj96();
            lblCurrentCaption = new Hj9d.Nj96();
            lblMaxValue = new Hj9d.Nj96();
            lblMaxCaption = new Hj9d.Nj96();
            lblMinValue = new Hj9d.Nj96();
            lblMinCaption = new Hj9d.Nj96();
            gbPerfMon = new Fjug.EjuS();
            gbThreshold = new Fjug.EjuS();
            btnThresholdAuto = new ujYt.djYV();
            lblScreenUse = new EjdW.Ujd4();
            ucSparkLine = new Sjs8.Ojst();
            ((ISupportInitialize)numThreshold).BeginInit();
            gbValues.SuspendLayout();
            gbPerfMon.SuspendLayout();
            gbThreshold.SuspendLayout();
            SuspendLayout();
            btnCancel.DialogResult = DialogResult.Cancel;
            ((Control)btnCancel).Location = new Point(696, 328);
            ((Control)btnCancel).Name = "btnCancel";
            ((Control)btnCancel).Size = new Size(80, 24);
            ((Control)btnCancel).TabIndex = 101;
            ((Control)btnCancel).Text = "Cancel";
            ((Control)btnCancel).Click += new EventHandler(btnCancel_Click);
            ((Control)btnOK).Location = new Point(608, 328);
            ((Control)btnOK).Name = "btnOK";
            ((Control)btnOK).Size = new Size(80, 24);
            ((Control)btnOK).TabIndex = 100;
            ((Control)btnOK).Text = "OK";
            ((Control)btnOK).Click += new EventHandler(btnOK_Click);
            ddlCategory.ItemHeight = 18;
            ((Control)ddlCategory).Location = new Point(16, 48);
            ((Control)ddlCategory).Name = "ddlCategory";
            ddlCategory.SelectedItem = null;
            ((Control)ddlCategory).Size = new Size(424, 24);
            ddlCategory.Sorted = true;
            ((Control)ddlCategory).TabIndex = 2;
            ddlCategory.SelectedIndexChanged += new EventHandler(ddlCategory_SelectedIndexChanged);
            ddlCounter.ItemHeight = 18;
            ((Control)ddlCounter).Location = new Point(16, 104);
            ((Control)ddlCounter).Name = "ddlInstance";
            ddlCounter.SelectedItem = null;
            ((Control)ddlCounter).Size = new Size(424, 24);
            ddlCounter.Sorted = true;
            ((Control)ddlCounter).TabIndex = 4;
            ddlCounter.SelectedIndexChanged += new EventHandler(cbo_ctr_SelectedIndexChanged);
            ddlInstance.ItemHeight = 18;
            ((Control)ddlInstance).Location = new Point(16, 160);
            ((Control)ddlInstance).Name = "ddlCounter";
            ddlInstance.SelectedItem = null;
            ((Control)ddlInstance).Size = new Size(424, 24);
            ddlInstance.Sorted = true;
            ((Control)ddlInstance).TabIndex = 6;
            ddlInstance.SelectedIndexChanged += new EventHandler(cbo_inst_SelectedIndexChanged);
            lblCategory.Location = new Point(16, 24);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new Size(424, 24);
            lblCategory.TabIndex = 1;
            lblCategory.Text = "Category";
            lblCategory.uj9v = ContentAlignment.MiddleLeft;
            lblInstance.Location = new Point(16, 136);
            lblInstance.Name = "lblAverageGraphicsScreenUsePercent";
            lblInstance.Size = new Size(424, 24);
            lblInstance.TabIndex = 5;
            lblInstance.Text = "Current:";
            lblInstance.uj9v = ContentAlignment.MiddleLeft;
            lblCounter.Location = new Point(16, 80);
            lblCounter.Name = "lblInstance";
            lblCounter.Size = new Size(424, 24);
            lblCounter.TabIndex = 3;
            lblCounter.Text = "Instance";
            lblCounter.uj9v = ContentAlignment.MiddleLeft;
            ((Control)numThreshold).Location = new Point(16, 24);
            numThreshold.Maximum = 1000000000000m;
            ((Control)numThreshold).Name = "srp_NVAVGGPUSE_PERCENT";
            ((Control)numThreshold).Size = new Size(176, 20);
            ((Control)numThreshold).TabIndex = 21;
            numThreshold.ThousandsSeparator = true;
            gbValues.Controls.Add(lblCurrentValue);
            gbValues.Controls.Add(lblCurrentCaption);
            gbValues.Controls.Add(lblMaxValue);
            gbValues.Controls.Add(lblMaxCaption);
            gbValues.Controls.Add(lblMinValue);
            gbValues.Controls.Add(lblMinCaption);
            gbValues.Location = new Point(480, 8);
            gbValues.Name = "GroupBoxCounterValue";
            gbValues.Size = new Size(296, 120);
            gbValues.TabIndex = 10;
            gbValues.TabStop = false;
            gbValues.Text = "Alert value";
            lblCurrentValue.Location = new Point(120, 88);
            lblCurrentValue.Name = "txt_NVAVGGPUSE_PERCENT_Now";
            lblCurrentValue.Size = new Size(160, 24);
            lblCurrentValue.TabIndex = 5;
            lblCurrentValue.Text = "REPLACE ME";
            lblCurrentValue.uj9v = ContentAlignment.MiddleLeft;
            lblCurrentCaption.Location = new Point(16, 88);
            lblCurrentCaption.Name = "lblAverageGraphicsScreenUsePercentMax";
            lblCurrentCaption.Size = new Size(104, 24);
            lblCurrentCaption.TabIndex = 4;
            lblCurrentCaption.Text = "Session :";
            lblCurrentCaption.uj9v = ContentAlignment.MiddleRight;
            lblMaxValue.Location = new Point(120, 56);
            lblMaxValue.Name = "txt_NVAVGGPUSE_PERCENT_Max";
            lblMaxValue.Size = new Size(160, 24);
            lblMaxValue.TabIndex = 3;
            lblMaxValue.Text = "REPLACE ME";
            lblMaxValue.uj9v = ContentAlignment.MiddleLeft;
            lblMaxCaption.Location = new Point(16, 56);
            lblMaxCaption.Name = "lblCounter";
            lblMaxCaption.Size = new Size(104, 24);
            lblMaxCaption.TabIndex = 2;
            lblMaxCaption.Text = "Counter";
            lblMaxCaption.uj9v = ContentAlignment.MiddleRight;
            lblMinValue.Location = new Point(120, 24);
            lblMinValue.Name = "lbl_NVAVGGPUSE_PERCENT";
            lblMinValue.Size = new Size(160, 24);
            lblMinValue.TabIndex = 1;
            lblMinValue.Text = "REPLACE ME";
            lblMinValue.uj9v = ContentAlignment.MiddleLeft;
            lblMinCaption.Location = new Point(16, 24);
            lblMinCaption.Name = "txt_NVAVGGPUSE_PERCENT";
            lblMinCaption.Size = new Size(104, 24);
            lblMinCaption.TabIndex = 0;
            lblMinCaption.Text = "NVAVGGPUSE_PERCENT";
            lblMinCaption.uj9v = ContentAlignment.MiddleRight;
            gbPerfMon.Controls.Add(lblCategory);
            gbPerfMon.Controls.Add(ddlCategory);
            gbPerfMon.Controls.Add(ddlCounter);
            gbPerfMon.Controls.Add(ddlInstance);
            gbPerfMon.Controls.Add(lblCounter);
            gbPerfMon.Controls.Add(lblInstance);
            gbPerfMon.Location = new Point(8, 8);
            gbPerfMon.Name = "GroupBoxPerfMon";
            gbPerfMon.Size = new Size(456, 200);
            gbPerfMon.TabIndex = 0;
            gbPerfMon.TabStop = false;
            gbPerfMon.Text = "Performance Monitor Values";
            gbThreshold.Controls.Add(btnThresholdAuto);
            gbThreshold.Controls.Add(numThreshold);
            gbThreshold.Location = new Point(480, 144);
            gbThreshold.Name = "GroupBoxTest";
            gbThreshold.Size = new Size(296, 64);
            gbThreshold.TabIndex = 20;
            gbThreshold.TabStop = false;
            gbThreshold.Text = "Data points";
            ((Control)btnThresholdAuto).Location = new Point(200, 24);
            ((Control)btnThresholdAuto).Name = "btnThresholdAuto";
            ((Control)btnThresholdAuto).Size = new Size(80, 24);
            ((Control)btnThresholdAuto).TabIndex = 22;
            ((Control)btnThresholdAuto).Text = "Auto";
            ((Control)btnThresholdAuto).Click += new EventHandler(btnThresholdAuto_Click);
            ((Control)lblScreenUse).Location = new Point(8, 328);
            ((Control)lblScreenUse).Name = "lblScreenUse";
            ((Control)lblScreenUse).Size = new Size(80, 24);
            ((Control)lblScreenUse).TabIndex = 99;
            ((Control)lblScreenUse).Text = "Screen use";
            ((Control)ucSparkLine).Location = new Point(8, 224);
            ((Control)ucSparkLine).Name = "ucSparkLineMon";
            ((Control)ucSparkLine).Size = new Size(768, 88);
            ((Control)ucSparkLine).TabIndex = 102;
            CancelButton = (IButtonControl)btnCancel;
            ClientSize = new Size(785, 361);
            Controls.Add(ucSparkLine);
            Controls.Add(lblScreenUse);
            Controls.Add(gbThreshold);
            Controls.Add(gbPerfMon);
            Controls.Add(gbValues);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Location = new Point(0, 0);
            Name = "FormAlarms";
            Text = "Add NvAve";
            Load += new EventHandler(FormPerfMon_Load);
            ((ISupportInitialize)numThreshold).EndInit();
            gbValues.ResumeLayout(false);
            gbPerfMon.ResumeLayout(false);
            gbThreshold.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #endregion "Constructor + Designer Code"

        #region "Form Code"

        private void FormPerfMon_Load(object sender, EventArgs e) { }

        private void TimerUpdateCallback()
        {
            try
            {
                if (mPerformanceCounter is null) { return; }

                // NextValue gives a float that is rounded to a whole number before conversion, so
                // 12.6 becomes 13 and 0.4 becomes 0.
                decimal value = (decimal)Math.Round(mPerformanceCounter.NextValue(), 0);

                // Negative readings are shown and tracked as 0, for example -3 becomes 0.
                if (value < 1) { value = 0; }

                // The MaxValue test catches the first sample after a reset, whatever its value;
                // after that only a lower value replaces the minimum.
                if (mSessionMin == decimal.MaxValue || (value < mSessionMin))
                {
                    mSessionMin = value;
                }

                if (value > mSessionMax)
                {
                    mSessionMax = value;
                }

                lblMinValue.Text = mSessionMin.ToString(provider: System.Globalization.CultureInfo.InvariantCulture);
                lblMaxValue.Text = mSessionMax.ToString(provider: System.Globalization.CultureInfo.InvariantCulture);
                lblCurrentValue.Text = value.ToString(provider: System.Globalization.CultureInfo.InvariantCulture);

                // The ceiling passed with each sample is 10% above the session maximum, for
                // example a maximum of 200 gives 220.
                ucSparkLine.AddDataPoint(value, (mSessionMax * 1.1m), 50, decimal.MinusOne);

                lblMinValue.Invalidate();
                lblMaxValue.Invalidate();
                lblCurrentValue.Invalidate();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion

        #region buttons

        /// <summary>
        /// OK button pressed event handler
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Null selections are stored as empty strings, so callers get a string in each
            // Selected field after OK.
            try
            {
                SelectedCategory = ddlCategory.SelectedValue ?? "";
                SelectedCounter = ddlCounter.SelectedValue ?? "";
                SelectedInstance = ddlInstance.SelectedValue ?? "";
                AlertValue = numThreshold.Value;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        /// <summary>
        /// Blanks the result fields so a caller reading them after Cancel sees no earlier
        /// selection.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                SelectedCategory = "";
                SelectedCounter = "";
                SelectedInstance = "";
                AlertValue = 0;

                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        private void btnThresholdAuto_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the highest value seen this session into the threshold box; with no
                // sample since the last reset this is 0.
                numThreshold.OjZw(mSessionMax);
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion buttons

        #region Switches

        /// <summary>
        /// Rebuilds the counter and instance lists for the chosen category and then restarts
        /// sampling.
        /// </summary>
        private void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformanceCounter[] counters = default;
            PerformanceCounterCategory category = default;

            try
            {
                // Both dependent lists are emptied first, so entries from the previous category
                // never remain, even if the new category fails to load.
                ddlCounter.ClearItems();
                ddlInstance.ClearItems();

                // A null or empty category leaves both lists empty; the finally block still hides
                // the instance row and resets the counter.
                if (ddlCategory.SelectedValue is null || (ddlCategory.SelectedValue.Length is 0)) { return; }
                category = new PerformanceCounterCategory(categoryName: ddlCategory.SelectedValue);

                // Single-instance categories have no instance names, so counters come from the
                // parameterless GetCounters.
                if (category.CategoryType == PerformanceCounterCategoryType.SingleInstance)
                {
                    counters = category.GetCounters();
                }
                else
                {
                    string[] instanceNames = category.GetInstanceNames();

                    if (instanceNames is null || (instanceNames.Length is 0))
                    {
                        counters = category.GetCounters();
                    }
                    else
                    {
                        // Counter names are read from the first instance only, while every
                        // instance name is added to the instance list.
                        counters = category.GetCounters(instanceNames[0]);

                        for (int i = 0; i < instanceNames.Length; i++)
                        {
                            string instanceName = instanceNames[i];

                            ddlInstance.AddItem(instanceName, instanceName);
                        }
                    }
                }

                for (int i = 0; i < counters.Length; i++)
                {
                    PerformanceCounter counter = counters[i];
                    ddlCounter.AddItem(counter.CounterName, counter.CounterName);
                }
                // Selecting the first entries triggers the lists' own change handlers, which
                // rebuild the counter from these defaults.
                ddlCounter.SelectFirstItem();
                ddlInstance.SelectFirstItem();
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
            finally
            {
                // Runs after success, early return or exception alike: the instance label and list
                // are shown only when ddlInstance.ajLb is above zero, and the counter is rebuilt
                // from whatever is now selected.
                lblInstance.Visible = (ddlInstance.ajLb > 0);
                ((Control)ddlInstance).Visible = (ddlInstance.ajLb > 0);
                ResetAndCreateCounter();
            }
        }

        /// <summary>
        /// A new counter name and a new instance both restart sampling from scratch.
        /// </summary>
        private void cbo_ctr_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetAndCreateCounter();
        }

        private void cbo_inst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetAndCreateCounter();
        }

        /// <summary>
        /// Restarts the session: statistics, labels and sparkline are cleared and the old counter
        /// is disposed before the new one is built. If construction throws, mPerformanceCounter
        /// stays null instead of keeping the old selection.
        /// </summary>
        private void ResetAndCreateCounter()
        {
            try
            {
                mSessionMin = decimal.MaxValue;
                mSessionMax = 0;

                lblMinValue.Text = "_";
                lblMaxValue.Text = "_";
                lblCurrentValue.Text = "_";

                ucSparkLine.Clear();

                PerformanceCounter previous = mPerformanceCounter;
                previous?.Dispose();
                mPerformanceCounter = null;

                // Without both a category and a counter there is nothing to sample, so the counter
                // stays null.
                if ((ddlCategory.SelectedValue is null) || (ddlCounter.SelectedValue is null)) { return; }

                // A null or empty instance uses the constructor without an instance name; the
                // final true opens the counter read-only.
                mPerformanceCounter = (ddlInstance.SelectedValue is null)
                    ? new PerformanceCounter(ddlCategory.SelectedValue, ddlCounter.SelectedValue, true)
                    : ((ddlInstance.SelectedValue.Length > 0)
                        ? new PerformanceCounter(ddlCategory.SelectedValue, ddlCounter.SelectedValue, ddlInstance.SelectedValue, true)
                        : new PerformanceCounter(ddlCategory.SelectedValue, ddlCounter.SelectedValue, true)
                    );
            }
            catch (Exception ex)
            {
                dITI.wITl.VITc("", ex, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
            }
        }

        #endregion Switches

        /// <summary>
        /// Passes the monitor scale to the base implementation and returns its result unchanged.
        /// </summary>
        public override OverrideReturnValue ThemeOrLanguageOrDpiChangedUITHREADONLY(hIgO.fIgK monitorScale)
        {
            OverrideReturnValue a = base.ThemeOrLanguageOrDpiChangedUITHREADONLY(monitorScale);

            return a;
        }
    }
}
