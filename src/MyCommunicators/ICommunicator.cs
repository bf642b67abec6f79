/*
 * Contract for a named, disposable communicator of a given brand: connect and disconnect with a
 * bool result, send and receive text messages, clear messages, and send a heartbeat.
 */
namespace MyCommunicators
{
    /// <summary>
    /// 通讯接口:BaseCommunicator 的公开方法和属性
    /// </summary>
    public interface ICommunicator : IDisposable
    {
        string CommunicatorName { get; set; }

        CommunicatorBrand CommunicatorBrand { get; set; }

        bool Connect();

        bool Disconnect();

        bool SendMessage(string message);

        string ReceiveMsg();

        void ClearMessage();

        void SendHeartbeat();
    }
}
