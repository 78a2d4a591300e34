/*
 * Names three service states: STOP, BEFORE_DISTRIBUTION and RUN.
 */
namespace lib.util
{
    public enum ServiceState
    {
        STOP,
        BEFORE_DISTRIBUTION,
        RUN
    }
}
