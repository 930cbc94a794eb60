namespace ElvoRio.KernelManagedMT.Apis;

/// <summary>
/// The communication thread a message belongs to. ApNotificationManager only passes it along:
/// a message without one is dropped, and the message window keeps the one it was shown for.
/// </summary>
public class BFCommunicationThread
{
}
