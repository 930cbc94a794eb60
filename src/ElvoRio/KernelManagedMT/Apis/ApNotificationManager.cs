/*
 * Message windows for a communication thread are shown through two public entry points, one that
 * takes an owner form and one that doesn't, and both pass their arguments to a single private
 * helper. The owned variant works out the top-most flag from the owner. The ownerless variant
 * takes that flag from its caller. The helper does nothing when no thread is given. Otherwise it
 * builds a blocking dialog presenter and gives it a factory for the message form. Any exception is
 * logged and not rethrown, so callers never see a failure from showing a message.
 */
using System;
using static ElvoRio.BFPublicEnums;
using BFForm = ValtaRel.ThemedForm;
using CommunicationThreadStringSafeDisplayWindow = GarneNix.MessageBoxes.DialogPresenter;

namespace ElvoRio.KernelManagedMT.Apis;

/// <summary>
/// Abstract and made only of static members, so it is used through the class name and never
/// instantiated.
/// </summary>
public abstract class ApNotificationManager
{
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    /// <summary>
    /// Shows a message window for the communication thread, owned by the given form; it is top most when the owner is.
    /// </summary>
    public static void ShowOwnedMessageWindow(GUIInformationTransfer bfData, BFForm? owner, string title, string message, BFCommunicationThread? thread, BFMessageFocusModeEnum focusMode = BFMessageFocusModeEnum.DoNothing)
    {
        // The owner is checked for top-most state at the moment of the call, so a later change to
        // the owner does not affect this window.
        SafeShowWindow(bfData, owner, focusMode, title, message, thread, HIo5.gIoh.IsWindowTopMost(owner));
    }

    /// <summary>
    /// Shows a message window for the communication thread without an owner.
    /// </summary>
    public static void ShowMessageWindow(GUIInformationTransfer bfData, string title, string message, bool needTopMostNoOwner, BFCommunicationThread? thread, BFMessageFocusModeEnum focusMode = BFMessageFocusModeEnum.DoNothing)
    {
        // A null owner is passed, so only the caller's needTopMostNoOwner flag decides whether the
        // window is top most.
        SafeShowWindow(bfData, null, focusMode, title, message, thread, needTopMostNoOwner);
    }

    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    //=========================================================================================================================================================
    private static void SafeShowWindow(GUIInformationTransfer bfData, BFForm? owner, BFMessageFocusModeEnum focusMode, string title, string message, BFCommunicationThread? thread, bool needTopMostNoOwner)
    {
        try
        {
            // A null thread makes the call a silent no-op: nothing is shown and nothing is logged.
            if (thread is null)
            {
                return;
            }

            // The presenter is created only for its constructor's work, and the result is
            // discarded. The form is not built here; the lambda builds a
            // CommunicationThreadMessageForm only when the presenter invokes it. The block mode is
            // fixed to Block for both public entry points.
            _ = new CommunicationThreadStringSafeDisplayWindow(bfData, owner, BFMessageBlockModeEnum.Block, focusMode, needTopMostNoOwner, () => new CommunicationThreadMessageForm(bfData, owner, title, message, thread));
        }
        catch (Exception ex_)
        {
            // Errors are logged with an empty message text, and only the exception describes the
            // failure.
            ErrorLogging.LogMessageToFile("", ex_, BFLogModeEnum.InfoUnlessExceptionThenFail, BFLogLevelEnum.L1_Important, true, true);
        }
    }
}
