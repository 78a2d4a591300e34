/*
 * Load a database file, look up an IP address's origin country or its ISO code, then unload the
 * file.
 */
namespace lib.util
{
    public interface ILocationServiceEngine
    {
        void loadDatabase(System.String a_filename);
        System.String getIpOriginCountry(System.String a_ip_address);
        System.String getIpOriginCountryIso(System.String a_ip_address);
        void unloadDatabase();
    }
}
