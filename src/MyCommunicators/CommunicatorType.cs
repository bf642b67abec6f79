/*
 * Marks whether a communication test sends or receives messages.
 */
namespace MyCommunicators
{
    /// <summary>
    /// 通讯测试的类型:发送消息或接收消息
    /// </summary>
    public enum CommunicatorType
    {
        Sender,
        Receiver
    }
}
