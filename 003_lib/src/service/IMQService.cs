/*
 * Sends a string body by queue, exchange and routing key, and receives from a named queue.
 */
using lib.util;

namespace lib.service
{
    public interface IMQService
    {
        string send(string queue, string exchange, string routingKey, string body, string exchangeType, string contentType);
        string receive(string queue);
        void connectServerService();
    }
}
