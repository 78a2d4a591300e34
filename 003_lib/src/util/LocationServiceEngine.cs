/*
 * Implements ILocationServiceEngine: loadDatabase takes a file name, two lookups map an IP address
 * string to a country string and to an ISO country string, and unloadDatabase takes no input.
 */
using System;
using lib.util;
using lib.info;
using System.Runtime.CompilerServices;

namespace lib.util
{
    public class LocationServiceEngine : ILocationServiceEngine
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationServiceEngine() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void loadDatabase(System.String a_filename) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.String getIpOriginCountry(System.String a_ip_address)
        {
            // Returns null for any address, as the ISO lookup below does too.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.String getIpOriginCountryIso(System.String a_ip_address)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void unloadDatabase() { }
    }
}
