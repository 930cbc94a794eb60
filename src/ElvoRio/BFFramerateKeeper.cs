/*
 * Limits how often a caller may proceed: at most FramesPerSecond approvals in each one-second
 * window, and optionally a minimum gap after each approval. IsAllowed is the only gate. It checks
 * the gap first, then resets the per-second counter once a second has passed, then counts the
 * call, and restarts the gap timer only when it approves.
 */
namespace ElvoRio;

public class BFFramerateKeeper(string strName, int intFramesPerSecond, bool bUseMicrosecondsOptional)
{
    public readonly string Name = strName;
    public readonly int FramesPerSecond = intFramesPerSecond < 1 ? throw new Exception("Frames per second must be at least 1.") : intFramesPerSecond;
    /// <summary>
    /// This is 60% of one frame period, rounded. At 30 fps that is 1000/30 ≈ 33.33 × 0.6 ≈ 20.
    /// Initializers run in order, so the check above throws before a rate below 1 reaches this
    /// division.
    /// </summary>
    public readonly int SleepMilliseconds = (int)Math.Round((1000.0M / intFramesPerSecond) * 0.6M);

    private readonly BFStopWatch WatchTime = new(true, "");
    private readonly BFStopWatch WatchTimeMicroseconds = new(true, "");
    private int CountChecks = 0;
    public readonly bool bUseMicroseconds = bUseMicrosecondsOptional;

    public override string ToString()
    {
        return this.Name + " FramerateKeeper: frames per second = " + this.FramesPerSecond + ", sleep milliseconds = " + this.SleepMilliseconds + ".";
    }

    public bool IsAllowed()
    {
        if (this.bUseMicroseconds)
        {
            // A call refused here returns before the counter below, so it does not use up any of
            // this second's allowance.
            if (!WatchTimeMicroseconds.HasMicrosecondsElapsed(SleepMilliseconds))
            {
                DebugLog.Messages.Add("Framerate keeper " + Name + " is not allowed yet.");
                return false;
            }
        }

        if (WatchTime.HasLongEnoughElapsed(1000))
        {
            CountChecks = 0;
            WatchTime.StartWithReset();
        }

        CountChecks++;
        // The counter also grows on refused calls. At 2 fps, the third and every later call in the
        // same second return false until the window resets.
        if (CountChecks > FramesPerSecond)
        {
            DebugLog.Messages.Add("Framerate keeper " + Name + " is not allowed, too many frames this second.");
            return false;
        }

        DebugLog.Messages.Add("Framerate keeper " + Name + " is allowed.");
        if (this.bUseMicroseconds)
        {
            // The gap is measured from the last approved call, not from the last attempt.
            WatchTimeMicroseconds.StartWithReset();
        }
        return true;
    }
}
