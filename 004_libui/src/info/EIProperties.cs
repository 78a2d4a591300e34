
namespace lib.info
{
    /// <summary>
    /// Properties of the client program, from its appSettings.
    /// </summary>
    public class EIProperties
    {
        public static string getByteArrayVal(string a_key)
        {
            return lib.util.EnvInfo.getProp(a_key, null);
        }
    }
}
