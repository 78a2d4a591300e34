// Type-only stand-ins for the i-Sprint end-to-end encryption client types that E2eeClientService
// names in its signatures.
namespace com.isprint.am.client
{
    public class E2eeProcessor
    {
        public class PreAuth
        {
        }
    }
}

namespace com.isprint.am.dto.bean
{
    public class ChallengeTO
    {
    }
}
