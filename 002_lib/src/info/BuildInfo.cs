/*
 * Build identifier as a const, copied into referencing assemblies at compile time.
 */
namespace lib.info
{
    public class BuildInfo
    {
        public const string BuildNumber = "V202403.06.002.GWS.06";
    }
}
