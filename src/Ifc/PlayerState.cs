namespace Ifc
{
    /// <summary>Where the video player's graph stands: no file open, stopped, paused or running.</summary>
    public enum PlayerState
    {
        Closed = 0,
        Stopped = 1,
        Paused = 2,
        Running = 3
    }
}
