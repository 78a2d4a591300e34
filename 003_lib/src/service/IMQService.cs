using lib.util;

namespace lib.service
{
    public interface IMQService
    {
        void initService();
        string send(string queue, string exchange, string routingKey, string body, string exchangeType, string contentType);
        string receive(string queue);
        void loadEngine();
        void connectServerService();
    }
}
