using System;

namespace lib.service
{
    /// <summary>
    /// The request and response of MQClientService and what it works through.
    /// </summary>
    [Serializable]
    public class MQRequest
    {
    }

    [Serializable]
    public class MQResponse
    {
    }

    [Serializable]
    public class MQClientReqMessage
    {
    }

    [Serializable]
    public class MQClientRspMessage
    {
    }

    public class MQConfig
    {
    }

    public class MQRequestProcessor
    {
    }

    public class MQMessageSender
    {
    }

    public class MQMessageAdapter
    {
    }

    public class MQErrorEventArgs : EventArgs
    {
    }

    public interface IMQServiceEngine
    {
    }
}
