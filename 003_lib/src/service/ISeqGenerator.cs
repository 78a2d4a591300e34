/*
 * Returns the next key as a decimal and the last key as a nullable int, and can reset a key to its
 * minimum.
 */
using System;
using lib.util;

namespace lib.service
{
    public interface ISeqGenerator
    {
        void connectServerService();
        decimal getNextKey(String a_key);
        void resetKeyToMin(String a_key);
        int? getLastKey(String a_key);
        String getNextPPSRefNo();
    }
}
