/*
 * Holds option bits in one long: SetFlag ORs masks in and IsFlagSet tests them.
 */
using System.Runtime.CompilerServices;

namespace lib.margin.data
{
    public class MarginParameterBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetFlag(long a_flag)
        {
            // Bits only accumulate; nothing here clears them.
            _parameters = _parameters | a_flag;
        }

        private long _parameters;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFlagSet(long a_flag)
        {
            // True when the mask shares a bit with the stored set and the result is positive, so a
            // zero mask gives false.
            if (((a_flag & _parameters) > 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
