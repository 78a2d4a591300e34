namespace lib.util
{
    /// <summary>
    /// Work that a TimerProcess runs every getInterval() milliseconds.
    /// </summary>
    public interface ITimerProcess
    {
        void run();
        int getInterval();
    }
}
