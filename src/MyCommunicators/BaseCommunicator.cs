/*
 * Defines the shared base for the communicators: connection settings kept by name in
 * CommunicatorConnections, the last received text in strReceiveMsg, two callbacks for received
 * text, and the last error text in Msg. Derived classes supply Connect, Disconnect and
 * SendMessage. The loops here build on those three. SendHeartbeat sends strHeartbeat through
 * SendMessage and calls Connect again when a send fails or bHeart has been cleared. ReceiveMsg
 * polls strReceiveMsg, which receiving code fills. Two static helpers compute a table-driven
 * 16-bit checksum and turn hex text into bytes.
 */
namespace MyCommunicators
{
    public abstract class BaseCommunicator:ICommunicator
    {
        public string CommunicatorName { get; set; } = string.Empty;
        /// <summary>
        /// Starts true. Disconnect clears it, and the heartbeat loop and the derived receive loops
        /// stop once they see it false.
        /// </summary>
        public bool bConnected=true;
        public Action<string>? MessageReceived;
        public Action<string, string>? TriggerRunMessageReceived;
        /// <summary>
        /// A derived class clears this after a failed send or read. SendHeartbeat then handles it
        /// like a failed heartbeat and calls Connect.
        /// </summary>
        protected bool bHeart = true;
        private const int HeartbeatInterval = 30;
        public Thread? heartbeatThread;
        public CommunicatorCollections<object> CommunicatorConnections = new CommunicatorCollections<object>();
        public string Msg = string.Empty;
        /// <summary>
        /// Holds only the latest received text, so each arrival overwrites the one before.
        /// ReceiveMsg hands it out once and then empties it.
        /// </summary>
        public string strReceiveMsg = string.Empty;
        public string strSendMsg = string.Empty;
        public string strHeartbeat = "\0";

        public BaseCommunicator(string name = "")
        {
            this.CommunicatorName = name;
        }

        public abstract bool Connect();

        public abstract bool Disconnect();

        public abstract bool SendMessage(string message);

        /// <summary>
        /// Runs on its own thread until bConnected is false or an exception ends it. Msg then holds
        /// the error. Each round sends one heartbeat and waits 30 one-second steps. It checks
        /// bConnected after every step, so Disconnect stops the thread within about a second.
        /// </summary>
        public virtual void SendHeartbeat()
        {
            while (true)
            {
                Thread.Sleep(50);
                if (!bConnected) return;
                try
                {
                    // Connect is called when the send fails or when bHeart was already false.
                    // Either way bHeart stays false until a derived Connect sets it again.
                    if (SendMessage(strHeartbeat) && bHeart)
                    {
                        bHeart = true;
                    }
                    else
                    {
                        bHeart = false;
                        Connect();
                    }
                    for (int i = 0; i < HeartbeatInterval; i++)
                    {
                        Thread.Sleep(1000);
                        if (!bConnected) return;
                    }
                }
                catch (Exception ex)
                {
                    Msg = $"心跳丢失+{ex.Message}";
                    break;
                }

            }
        }

        public CommunicatorBrand CommunicatorBrand { get; set; }

        /// <summary>
        /// Checks strReceiveMsg up to four times, sleeping 25 ms after each empty check, so it
        /// waits about 100 ms at most. For example, text that arrives 30 ms in is found on the
        /// third check (i = 2) and cleared. If nothing arrives, it returns an empty string.
        /// </summary>
        public virtual string ReceiveMsg()
        {
            string receiveMsg = string.Empty;
            for (int i = 0; i <= 3; i++)
            {
                if (string.IsNullOrEmpty(strReceiveMsg))
                {
                    Thread.Sleep(25);
                    continue;
                }
                receiveMsg = strReceiveMsg;
                strReceiveMsg = string.Empty;
                return receiveMsg;
            }
            return receiveMsg;
        }

        public void ClearMessage()
        {
            strReceiveMsg = string.Empty;
        }

        public virtual void Dispose()
        {
            Disconnect();
        }


        public static ushort[] CRC_TABLE = new ushort[] {
            0x0000,0x1021,0x2042,0x3063,
            0x4084,0x50A5,0x60C6,0x70E7,
            0x8108,0x9129,0xA14A,0xB16B,
            0xC18C,0xD1AD,0xE1CE,0xF1EF,
        };

        /// <summary>
        /// Works on the first length bytes of data, so length must not exceed data.Length. Each
        /// byte is folded in as two 4-bit halves, high half first. The register shifts left 4 bits,
        /// and a table entry is XORed in. Its index is the register's old top nibble XOR the data
        /// nibble. Both values are 0 to 15, so the index always falls inside the 16-entry table.
        /// The register starts at 0xFFFF.
        /// </summary>
        public static ushort CRC16Calculate(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            byte highNibble;
            int index;

            for (int i = 0; i < length; i++)
            {
                highNibble = (byte)(crc >> 12);
                crc <<= 4;
                index = (highNibble ^ (data[i] >> 4));
                crc ^= CRC_TABLE[index];
                highNibble = (byte)(crc >> 12);
                crc <<= 4;
                index = (highNibble ^ (data[i] & 0x0f));
                crc ^= CRC_TABLE[index];
            }

            return crc;
        }



        /// <summary>
        /// Spaces are removed and each pair of hex digits becomes one byte. For example, "0A 1B"
        /// becomes "0A1B" and then {0x0A, 0x1B}. Odd-length input gets one trailing space added.
        /// Any conversion failure returns an empty array, not an exception.
        /// </summary>
        public static byte[] strToHexByte(string hexString)
        {
            try
            {
                hexString = hexString.Replace(" ", "");
                if ((hexString.Length % 2) != 0)
                    hexString += " ";
                byte[] returnBytes = new byte[hexString.Length / 2];
                for (int i = 0; i < returnBytes.Length; i++)
                    returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
                return returnBytes;
            }
            catch {
                return new byte[0];
            }
        }
    }
}
