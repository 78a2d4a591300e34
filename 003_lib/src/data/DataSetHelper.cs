/*
 * Packs flags into bytes, eight per byte, with flag i held in bit i%8 of byte i/8.
 */
namespace lib.data
{
    /// <summary>
    /// Bit arrays of one flag per column, as DataTableDataSerializer writes them ahead of a row.
    /// </summary>
    public class DataSetHelper
    {
        public static int calculateBoolArrayLength(int a_start, int a_count)
        {
            // Rounds bits up to whole bytes: start 3 and count 10 give (3+10+7)/8 = 2 bytes.
            return (a_start + a_count + 7) / 8;
        }

        public static byte[] createBoolArray(byte[] a_source, int a_count)
        {
            byte[] _array = new byte[calculateBoolArrayLength(0, a_count)];
            // Copies only what fits; a shorter or null source leaves the remaining flags false.
            if (a_source != null)
                System.Array.Copy(a_source, _array, System.Math.Min(a_source.Length, _array.Length));
            return _array;
        }

        public static bool getBoolValue(byte[] a_array, int a_index)
        {
            return (a_array[a_index / 8] & (1 << (a_index % 8))) != 0;
        }

        public static void setBoolValue(byte[] a_array, int a_index, bool a_value)
        {
            // Setting flag 9 ORs byte 1 with 2; clearing ANDs it with the inverted mask.
            if (a_value)
                a_array[a_index / 8] |= (byte)(1 << (a_index % 8));
            else
                a_array[a_index / 8] &= (byte)~(1 << (a_index % 8));
        }
    }
}
