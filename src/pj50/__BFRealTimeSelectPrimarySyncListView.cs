/*
 * Wraps a list view base class so that selection and check changes are reported through two
 * callbacks supplied in SetupRealTime, in place of the usual events, whose add and remove both
 * throw. SetupRealTime has to run before any item is checked or selected; until then,
 * OnItemChecked and OnItemSelectionChanged throw an exception that is caught and logged, and the
 * base handlers are skipped. Two public flags can cut each path short.
 * SetControlsToEnableDisableWhenItemSelectedRealTimeUITHREADONLY stores control arrays and
 * callbacks in inherited members and hooks each control's Click, so the enable/disable toggle
 * reruns there as it does after every selection change.
 */
using ElvoRio;
using BFClientTools.BFPublicEnums;
using pj23;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pj50
{
    /// <summary>
    /// Add this type to Implementations\ProjectImplementType.cs of the main project:
    /// 
    ///     public class PROJECTTYPE : BFRealTimeSelectPrimarySyncListView<ListViewItemTag>
    ///     { }
    /// </summary>
    public class BFRealTimeSelectPrimarySyncListView<T> : Gj7P.ej7o<T>
    {
        /// <summary>
        /// Both callbacks stay null until SetupRealTime runs and are invoked with ?., so passing
        /// null simply turns that notification off.
        /// </summary>
        private MethodToRunOnSelectionChanged? MethodItemSelectionChanged;
        private MethodToRunOnCheckedItemChanged? MethodCheckedItemChanged;
        /// <summary>
        /// When true, OnItemSelectionChanged returns before the base handler, the selection
        /// callback and the toggle.
        /// </summary>
        public bool bFEnableTotalOverwriteModeWhenSelectionChanging = false;
        /// <summary>
        /// For use when we want a different control to set this control when THIS control's selection changes
        ///   (by not actually directly changing THIS control).
        /// </summary>
        public bool bFOnlyFireItemSelectedChangedSetup = false;
        /// <summary>
        /// SetupRealTime sets this and nothing here clears it; both overridden handlers refuse to
        /// proceed while it is false.
        /// </summary>
        private bool isSetup;

        /// <summary>
        /// Obsolete with error set to true turns any compile-time subscription into an error, and
        /// the accessors throw if they are reached anyway.
        /// </summary>
        [Obsolete("This can't be used directly.", true)]
        public new event EventHandler? SelectedIndexChanged
        {
            add => throw new Exception("SelectedIndexChanged can't be used as a BF{Real}SelectCustomSyncListViews. Set BFRealTimeSelectSyncListView.MethodItemSelectionChanged instead.");
            remove => throw new Exception("SelectedIndexChanged can't be used as a BF{Real}SelectCustomSyncListViews. Set BFRealTimeSelectSyncListView.MethodItemSelectionChanged instead.");
        }
        [Obsolete("This can't be used directly.", true)]
        public new event EventHandler? SelectedValueChanged
        {
            add => throw new Exception("SelectedValueChanged can't be used as a BF{Real}SelectCustomSyncListViews. Set BFRealTimeSelectSyncListView.MethodItemSelectionChanged instead.");
            remove => throw new Exception("SelectedValueChanged can't be used as a BF{Real}SelectCustomSyncListViews. Set BFRealTimeSelectSyncListView.MethodItemSelectionChanged instead.");
        }

        public BFRealTimeSelectPrimarySyncListView()
        {
        }

        /// <summary>
        /// Sets up the callbacks for selection changes and checked item changes.
        /// 
        /// callItemSelectionChangedOnSetup calls the selection callback once on setup. The only time this is really necessary is if items are preselected on startup,
        ///   and you want to see the values associated with that/those.
        /// </summary>
        public void SetupRealTime(MethodToRunOnSelectionChanged methodItemSelectionChanged, MethodToRunOnCheckedItemChanged methodCheckedItemChanged, bool callItemSelectionChangedOnSetup = true)
        {
            try
            {
                isSetup = true;

                this.MethodItemSelectionChanged = methodItemSelectionChanged;
                this.MethodCheckedItemChanged = methodCheckedItemChanged;

                // Passes djJz, which the delegate receives as the selected items, so a
                // preselection is reported at once; with false, nothing runs until the first
                // selection change.
                if (callItemSelectionChangedOnSetup)
                    MethodItemSelectionChanged?.Invoke(this.djJz);
            }
            catch (Exception ex)
            {
                // An exception from the callback is logged instead of propagated, and by that
                // point isSetup and both callbacks are already stored.
                Shared.LogBadException("", ex);
            }
        }

        /// <summary>
        /// Overridden to be able to call MethodCheckedItemChanged.
        /// </summary>
        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            try
            {
                // The throw happens inside the try, so a control that was not set up logs the
                // error instead of failing, and the base handler does not run.
                if (!isSetup)
                    throw new Exception("Control was not properly setup with BFRealTimeSelectSyncListView.Setup: " + this);

                // Returning here skips both base.OnItemChecked and the checked-item callback.
                if (bFOnlyFireItemSelectedChangedSetup)
                    return;

                base.OnItemChecked(e);

                // e.Item is cast to AnT0; an item of any other type throws InvalidCastException,
                // which the catch below logs.
                MethodCheckedItemChanged?.Invoke((AnT0)e.Item);
            }
            catch (Exception ex)
            {
                Shared.LogBadException("", ex);
            }
        }

        /// <summary>
        /// Overridden to be able to call ToggleControlsToEnableDisableIfNeeded.
        /// </summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (!isSetup)
                    throw new Exception("Control was not properly setup with BFRealTimeSelectSyncListView.Setup: " + this);

                // Returning here skips the base handler, the selection callback and the toggle
                // together.
                if (bFEnableTotalOverwriteModeWhenSelectionChanging)
                    return;
                
                //Fire the ItemSelectionChanged event
                base.OnItemSelectionChanged(e);

                //fire the main selection changed event
                MethodItemSelectionChanged?.Invoke(djJz);

                // The toggle runs last, after the base handler and the callback have seen the new
                // selection.
                ToggleControlsToEnableDisableIfNeededUITHREADONLY();
            }
            catch (Exception ex)
            {
                Shared.LogBadException("", ex);
            }
        }

        /// <summary>
        /// This stays a compile-time error so that callers are steered to the real-time variant,
        /// which takes FuncToRunReturningBooleanRealTimePriority.
        /// </summary>
        [Obsolete("Use SetControlsToEnableDisableWhenItemSelectedRealTimeUITHREADONLY instead.", true)]
        public void SetControlsToEnableDisableWhenItemSelectedUITHREADONLY(Control[]? controlsSingle = null, Control[]? controlsMulti = null, FuncToRunReturningBoolean? requireCheckBoxToBeChecked = null, MethodToRunRealTimePriority? methodCallAfter = null)
                 => throw new Exception("SetControlsToEnableDisableWhenItemSelectedUITHREADONLY isn't used on this type. Use SetControlsToEnableDisableWhenItemSelectedRealTimeUITHREADONLY instead.");

        public void SetControlsToEnableDisableWhenItemSelectedRealTimeUITHREADONLY(Control[]? controlsSingle = null, Control[]? controlsMulti = null, FuncToRunReturningBooleanRealTimePriority? requireCheckBoxToBeCheckedRealTime = null, MethodToRunRealTimePriority? methodCallAfter = null)
        {
            try
            {
                this.FuncRequireFirstCheckboxChecked = requireCheckBoxToBeCheckedRealTime;

                this.aj5I = methodCallAfter;
                // A null array is replaced by an empty one, so the loops below simply do nothing
                // and never dereference null.
                this.Yjhz = controlsSingle ?? new Control[0];
                Control[] parents = this.Yjhz;
                // Every control in either array gets a Click handler that reruns the toggle; this
                // method adds handlers and never removes them.
                for (int i = 0; i < parents.Length; i++)
                    parents[i].Click += (_, _) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();

                this.Bj5l = controlsMulti ?? new Control[0];
                parents = this.Bj5l;
                for (int i = 0; i < parents.Length; i++)
                    parents[i].Click += (_, _) => ToggleControlsToEnableDisableIfNeededUITHREADONLY();

                // The toggle runs once right away instead of waiting for the first click or
                // selection change.
                ToggleControlsToEnableDisableIfNeededUITHREADONLY();
            }
            catch (Exception ex)
            {
                Shared.LogBadException("", ex);
            }
        }

        /// <summary>
        /// The checked-item callback gets the single changed item as AnT0, while the selection
        /// callback receives a sequence of AnT0.
        /// </summary>
        public delegate void MethodToRunOnCheckedItemChanged(AnT0 item);

        public delegate void MethodToRunOnSelectionChanged(IEnumerable<AnT0> selectedItems);
    }
}
