/*
 * Names three connection kinds: TCP client, TCP server, local monitor.
 */
namespace MyCommunicators
{
    /// <summary>
    /// 通讯类别
    /// </summary>
    public enum CommunicatorBrand
    {
        TCPClient,
        TCPServer,
        LocalMonitor
    }
}
