/*
 * Extends ListView with group management that pairs WinForms ListViewGroup objects with native
 * list-view messages, and with typed access to items and selections as AnT0. Groups are keyed by
 * their Tag, which AddGroupTHROWS sets to the key, and GetGroup, GetOrAddGroup and the duplicate
 * check all match on that Tag ignoring case. Native calls address a group by the id that
 * GetGroupIdUsingReflection reads from a non-public property, sending LVM_SETGROUPINFO,
 * LVM_GETGROUPINFO or LVM_GETGROUPRECT through HI46.iI4Y.SendMessage to the control's Handle. Most
 * group methods catch exceptions, hand them to dITI.wITl.VITc and return null, empty, false or
 * default, while AddGroupTHROWS and several item accessors throw instead. xjJ2 optionally clears
 * items, or items and groups, before returning a new Hn2k bound to the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ElvoRio;
using static ElvoRio.BFNativeEnums;
using static ElvoRio.BFNativeStructs;
using WindowsMessage = sIbB.CIbs.WindowsMessage;
using BFClientTools.BFPublicEnums;
using BFClientTools.BFWinForms;
using static System.Windows.Forms.ListView;


namespace Gj7P
{
    public partial class ej7o<Pj7G> : ListView
    {
        /// <summary>
        /// Creates a group whose Tag is the key, adds it, then asks the native control to make it
        /// collapsible. Throws if a group with the same key already exists or if any step fails;
        /// AddGroup is the non-throwing form.
        /// </summary>
        public ListViewGroup AddGroupTHROWS(string key, string text)
        {
            ListViewGroup output;

            try
            {
                // The duplicate check relies on GetGroup matching Tags, so a group added elsewhere
                // without its key in Tag is not detected here.
                if (GetGroup(key) is not null) throw new Exception("00o:AddGroupIfMissing: group key already exists: " + key);

                ListViewGroup listViewGroup = new ListViewGroup(key, text);

                // Tag carries the key because GetGroup and GetOrAddGroup look groups up by Tag and
                // not by the ListViewGroup's own name.
                listViewGroup.Tag = key;

                // The group is added before the native update because LVM_SETGROUPINFO addresses,
                // by id, a group the control already holds.
                Groups.Add(listViewGroup);

                int groupId;

                // Only LVGF_STATE is in the mask, so the control reads state and stateMask and
                // leaves the header and other fields as WinForms set them; stateMask limits the
                // change to the collapsible bit.
                LVGROUP lvGroup = new()
                {
                    mask = LVGROUPMaskEnum.LVGF_STATE, // add other LVGROUPMaskEnum flags as needed
                    state = LVGROUPStateEnum.LVGS_COLLAPSIBLE, // requires LVGF_STATE mask flag
                    stateMask = (uint)LVGROUPStateEnum.LVGS_COLLAPSIBLE, // requires LVGF_STATE mask flag
                };

                // cbSize must hold the struct's marshaled size for the control to accept it, and
                // it is set after the initializer because Marshal.SizeOf needs the instance.
                lvGroup.cbSize = (uint)Marshal.SizeOf(lvGroup);

                groupId = GetGroupIdUsingReflection(listViewGroup);

                // A negative id means the reflection lookup found no id, so the native step is
                // skipped and the group stays as WinForms created it, not collapsible, with no
                // error raised.
                if (groupId >= 0)
                {
                    lvGroup.iGroupId = groupId;

                    nint nint = HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_SETGROUPINFO, groupId, ref lvGroup);

                    // LVM_SETGROUPINFO returns the group's id on success, so any other value, such
                    // as -1, counts as failure; this is only reported, and the group is still
                    // returned.
                    if ((long)nint != groupId)
                    {
                        dITI.wITl.VITc("SendMessage failed to set the group's state to collapsible: " + text, null, BFLogModeEnum.Fail, BFLogLevelEnum.L1_Important, true, true);
                    }
                }

                // After the add the count is at least one, so this path always turns grouping on.
                base.ShowGroups = Groups.Count >= 1;

                output = listViewGroup;
            }
            catch (Exception e)
            {
                // The caught exception, including the duplicate-key one, goes to dITI.wITl.VITc,
                // and a new exception naming key and text is thrown in its place without the
                // original as inner exception.
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                throw new Exception("0k4:AddGroupWithLogging(key, text): key=" + key + ", text=" + text);
            }

            return output;
        }

        /// <summary>
        /// Non-throwing wrapper over AddGroupTHROWS: any failure, a duplicate key included, gives
        /// null after the exception is handed to dITI.wITl.VITc.
        /// </summary>
        public ListViewGroup AddGroup(string key, string text)
        {
            ListViewGroup output;

            try
            {
                output = AddGroupTHROWS(key, text);
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                output = null;
            }

            return output;
        }

        /// <summary>
        /// Reads a group's header through LVM_GETGROUPINFO with only LVGF_HEADER requested. Returns
        /// "" when the control reports no header pointer or when anything throws; the SendMessage
        /// result itself is not checked.
        /// </summary>
        public string GetGroupTextByGroupId(int groupId)
        {
            string text;

            try
            {
                LVGROUP lvGroup = new LVGROUP(); // declare the struct

                {
                    lvGroup.cbSize = (uint)Marshal.SizeOf(lvGroup);

                    {
                        lvGroup.iGroupId = groupId;
                    }
                    {
                        lvGroup.mask = LVGROUPMaskEnum.LVGF_HEADER;
                    }

                    HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_GETGROUPINFO, groupId, ref lvGroup);
                }

                // The mask is checked again after the call, and a zero pointer is treated as no
                // header, so an unknown id and an empty header both give "".
                if (lvGroup.mask.HasFlag(LVGROUPMaskEnum.LVGF_HEADER) && lvGroup.pszHeader != IntPtr.Zero)
                {
                    // PtrToStringAuto reads a null-terminated string in the platform's default
                    // character set from the pointer the control filled in.
                    text = Marshal.PtrToStringAuto(lvGroup.pszHeader).OrEmpty();
                }
                else
                {
                    text = "";
                }
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                text = "";
            }

            return text;
        }

        /// <summary>
        /// Asks for every state bit of the group by setting stateMask to all ones. Because the
        /// struct starts zeroed and the SendMessage result is ignored, a failed call returns
        /// whatever the control left in state, zero if it wrote nothing; an exception also returns
        /// the default value.
        /// </summary>
        public LVGROUPStateEnum GetGroupStateByGroupId(int groupId)
        {
            LVGROUPStateEnum result;

            try
            {
                LVGROUP lvGroup = new LVGROUP(); // declare the struct

                lvGroup.cbSize = (uint)Marshal.SizeOf(lvGroup);


                lvGroup.iGroupId = groupId;


                lvGroup.mask = LVGROUPMaskEnum.LVGF_STATE;

                lvGroup.stateMask = uint.MaxValue; // Set to get all states

                HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_GETGROUPINFO, groupId, ref lvGroup);

                result = lvGroup.state;

            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                result = default;
            }

            return result;
        }

        /// <summary>
        /// Returns the group's rectangle in client coordinates as a Rectangle; a zero SendMessage
        /// result gives Rectangle.Empty, and result is only used by the catch path.
        /// </summary>
        public Rectangle GetGroupRectByGroupId(int groupId)
        {
            Rectangle result;

            try
            {
                RECT rect = new RECT();

                // LVM_GETGROUPRECT reads the RECT's Top on input to choose which part of the group
                // to measure, so Top must be set before sending.
                rect.Top = 1;

                return HI46.iI4Y.SendMessage(false, Handle, WindowsMessage.LVM_GETGROUPRECT, groupId, ref rect) != IntPtr.Zero ? rect.ToRectangle() : Rectangle.Empty;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                result = Rectangle.Empty;
            }

            return result;

        }

        /// <summary>
        /// Copies the groups into a new list, so later changes to Groups do not change it; entries
        /// that are not ListViewGroup are skipped. No groups gives an empty list, an exception
        /// gives null.
        /// </summary>
        public List<ListViewGroup> GetGroups()
        {
            try
            {
                List<ListViewGroup> output = new();

                foreach (object item in Groups)
                {
                    if (item is not ListViewGroup listViewGroup) continue;

                    output.Add(listViewGroup);
                }

                return output;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }

        /// <summary>
        /// Returns the first group whose Tag, turned into a string, equals key by ordinal
        /// comparison ignoring case, so "Main" and "MAIN" match. Null both when none matches and on
        /// an exception, so callers cannot tell those apart.
        /// </summary>
        public ListViewGroup GetGroup(string key)
        {
            try
            {
                foreach (object group in Groups)
                {
                    if (group is not ListViewGroup listViewGroup) continue;

                    if (!ObjectExtensions.ToString(listViewGroup.Tag).EqualsOrdinalIgnoreCase(key)) continue;

                    return listViewGroup;
                }

                return null;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                return null;
            }
        }

        /// <summary>
        /// Null on an empty collection or an exception; result is only assigned in the catch.
        /// </summary>
        public ListViewGroup GetFirstGroup()
        {
            ListViewGroup result;

            try
            {
                if (Groups.Count is 0) return null;

                return Groups[0];
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns an existing group unchanged when the key matches, so text is then ignored.
        /// Example: with a group keyed "A" and text "Alpha", GetOrAddGroup("a", "Beta") returns the
        /// "Alpha" group because the match ignores case. Otherwise AddGroup runs, and null comes
        /// back if it fails.
        /// </summary>
        public ListViewGroup GetOrAddGroup(string key, string text)
        {
            ListViewGroup result;

            try
            {
                ListViewGroup listViewGroup = GetGroup(key);

                if (listViewGroup is not null) return listViewGroup;

                ListViewGroup group = AddGroup(key, text);

                return group;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// True when Groups.Clear completed, false when it threw; xjJ2 ignores this value.
        /// </summary>
        public bool GroupsClear()
        {
            bool flag;

            try
            {
                Groups.Clear();
                flag = true;
            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Reads the non-public instance property "ID" of the ListViewGroup, the value
        /// AddGroupTHROWS passes as the native group id. Returns -1 when the property is absent or
        /// its value is null, and 0 when reading throws. Static, so it needs no control instance.
        /// </summary>
        public static int GetGroupIdUsingReflection(ListViewGroup group)
        {
            int idResult;

            try
            {
                // https://stackoverflow.com/questions/1468402/net-listview-setting-column-header-name-of-item-group
                System.Reflection.PropertyInfo propertyInfo = group.GetType().GetProperty("ID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

                if (propertyInfo is null)
                {
                    idResult = -1;
                }
                else
                {
                    object idResultObj = propertyInfo.GetValue(group, null);

                    if (idResultObj is null)
                    {
                        idResult = -1;
                    }
                    else
                    {
                        idResult = idResultObj.ToInt();
                    }
                }

            }
            catch (Exception e)
            {
                dITI.wITl.VITc("", e, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
                idResult = 0;
            }

            return idResult;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnT0 DjJo
        {
            get
            {
                if (SelectedItems.Count is 0) return null;

                // Only the first selected item is returned. A non-AnT0 item throws, and
                // is not skipped.
                if (SelectedItems[0] is not AnT0 Item)
                {
                    throw new Exception("0k7: cast to AnT0 failed for item " + Name + ".");
                }

                return Item;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        public AnT0 FjJP
        {
            get
            {
                // Unlike DjJo, this throws when nothing is selected.
                return DjJo ?? throw new Exception("zkm");
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<AnT0> djJz
        {
            get
            {
                // The cast throws on any item that is not a AnT0. Items are read lazily,
                // so a selection change during the loop affects the result.
                for (int i = 0; i < SelectedItems.Count; i++)
                {
                     yield return (AnT0)SelectedItems[i];
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        public int PjhI
        {
            // Counts all selected items, including any that are not AnT0.
            get
            {

                return SelectedItems.Count;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        public IEnumerable<AnT0> bjhE
        {
            get
            {
                // The same cast rule as djJz applies: a plain ListViewItem in Items
                // throws during the loop.
                for (int i = 0; i < Items.Count; i++)
                {
                     yield return (AnT0)Items[i];
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        public int Qjhc
        {
            // Total item count; wjJd and GetItem use Qjhc - 1 as the last valid index.
            get
            {
                return Items.Count;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        [Browsable(false)]
        [ReadOnly(true)]
        internal ListViewItemCollection jjh6
        {
            // Internal access to the untyped Items collection, which can hold items that are not
            // AnT0.
            get
            {
                return Items;
            }
        }

        /// <summary>
        /// Clears items only, leaving groups in place; xjJ2 calls it for both clear modes.
        /// </summary>
        public void ljJ6()
        {
            Items.Clear();
        }

        public AnT0 wjJd(int index)
        {
            // Returns null both for an index out of range and for an item that is not a
            // AnT0. On an empty list, Qjhc - 1 is -1, so every index is rejected.
            if (index < 0 || index > Qjhc - 1) return null;

            AnT0 item = Items[index] as AnT0;

            if (item is null)
            {
                return null;
            }
            else
            {
                return item;
            }
        }

        /// <summary>
        /// The strict form of wjJd: it throws on a bad index or on a failed cast.
        /// </summary>
        public AnT0 GetItem(int index)
        {
            // On an empty list Qjhc - 1 is -1, so every index, 0 included, throws here.
            if (index < 0 || index > Qjhc - 1)
            {
                throw new Exception("0k0: Index is out of range: " + index.ToString());
            }

            ListViewItem item_ = Items[index];

            if (item_ is AnT0 item)
            {
                return item;
            }
            else
            {
                throw new Exception("0k3: Cast Failed for item " + item_.Text);
            }
        }

        /// <summary>
        /// A null item gives -1, the same value as an item not in the list.
        /// </summary>
        public int IndexOfItem(AnT0 item)
        {
            if (item is null) return -1;

            return Items.IndexOf(item);
        }

        /// <summary>
        /// Hides the base GetItemAt to return the typed item. Null means no item is at the point,
        /// while a non-AnT0 item throws.
        /// </summary>
        public AnT0 GetItemAt(int x, int y)
        {
            ListViewItem lvItem = base.GetItemAt(x, y);

            if (lvItem is null)
            {
                return null;
            }

            AnT0 item;
            if (lvItem is AnT0)
            {
                item = (AnT0)lvItem;

                return item;
            }
            else
            {
                throw new Exception("0k2: Cast Failed for item " + lvItem.Text);
            }
        }

        /// <summary>
        /// Clearing is done before the scope is created, so the Hn2k starts with the list
        /// already emptied. With DoNothing, the existing items and groups stay.
        /// </summary>
        public Hn2k xjJ2(BFListViewClearModeEnum clearMode = BFListViewClearModeEnum.DoNothing, BFListViewResizeColumnsModeEnum resizeMode = BFListViewResizeColumnsModeEnum.FirstTimeOnly)
        {
            // Any clear mode other than the two handled here leaves items and groups as they are.
            if (clearMode is BFListViewClearModeEnum.ClearItemsOnly)
            {
                ljJ6(); // Clear items.
            }
            else
            if (clearMode is BFListViewClearModeEnum.ClearItemsAndGroups)
            {
                ljJ6(); // Clear items.

                // GroupsClear's result is ignored, so a failed group clear still returns a new
                // Hn2k.
                GroupsClear(); // Clear groups.
            }

            // resizeMode is passed through unchanged, with FirstTimeOnly applying when the caller
            // gives none.
            return new Hn2k(this, resizeMode);
        }
    }
}
