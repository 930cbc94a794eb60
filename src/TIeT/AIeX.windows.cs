namespace TIeT
{
    public partial class AIeX
    {
        /// <summary>Whether the timer is still waiting to call back (neither fired nor stopped).</summary>
        public bool IsRunning => timer.IsRunning;
    }
}
