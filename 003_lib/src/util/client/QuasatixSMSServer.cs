/*
 * SMS server that adds nothing, so all its behaviour comes from SMSServerBase.
 */
namespace lib.util.client
{
	public class QuasatixSMSServer : SMSServerBase
	{
	}
}
