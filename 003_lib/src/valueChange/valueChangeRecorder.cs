using System.Collections.Generic;

namespace lib.valueChange
{
    /// <summary>
    /// Keeps the value changes of the process in the order they were recorded.
    /// </summary>
    public class valueChangeRecorder
    {
        public static readonly valueChangeRecorder Instance = new valueChangeRecorder();

        public readonly List<ChangeArgs> changes = new List<ChangeArgs>();

        public void setValueChange(ChangeArgs a_args)
        {
            lock (changes)
                changes.Add(a_args);
        }
    }
}
