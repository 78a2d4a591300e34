/*
 * Sends one Fax or an IList of faxes, and connects to its server service.
 */
using System.Collections.Generic;
using System.Collections;
using lib.info;

namespace lib.service
{
    public interface IFaxService
    {
        void send(lib.info.Fax a_doc);
        void sendFaxes(IList a_list);
        void connectServerService();
    }
}
