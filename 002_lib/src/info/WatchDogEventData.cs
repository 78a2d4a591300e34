/*
 * Declares an empty serializable class with no fields or behavior.
 */
using System;

namespace lib.info
{
    [Serializable]
    public class WatchDogEventData
    {
    }
}
