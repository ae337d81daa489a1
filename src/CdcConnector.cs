using System;
using System.IO.Ports;

namespace SF_C20
{
    /// <summary>
    /// Serial driver for the controller's USB virtual COM port. Every telegram is one fixed-size
    /// frame; Read blocks until one whole frame has arrived.
    /// </summary>
    public class CdcConnector
    {
        public enum Baudrates
        {
            Br9600bps = 9600,
            Br19200bps = 19200,
            Br38400bps = 38400,
            Br57600bps = 57600,
            Br115200bps = 115200,
        }

        public enum DataBits
        {
            Bit7 = 7,
            Bit8 = 8,
        }

        public enum PartyBits
        {
            Invalid = 0,
            Odd,
            Even,
        }

        public enum StopBits
        {
            One = 0,
            Two,
        }

        private readonly int openRetries;
        private readonly int frameSize;
        private readonly int readTimeout;
        private SerialPort port;

        /// <summary>
        /// No I/O here: the port is opened by Open.
        /// </summary>
        /// <param name="openRetries">attempts that Open makes before it gives up</param>
        /// <param name="frameSize">bytes in one telegram frame</param>
        /// <param name="readTimeout">ms that Read waits for a whole frame</param>
        public CdcConnector(int openRetries, int frameSize, int readTimeout)
        {
            this.openRetries = openRetries;
            this.frameSize = frameSize;
            this.readTimeout = readTimeout;
        }

        /// <summary>
        /// Opens the port; false when it cannot be opened. Never throws.
        /// </summary>
        public bool Open(string portName, Baudrates baudrate, DataBits dataBits, PartyBits parity, StopBits stopBits)
        {
            Close();
            for (int i = 0; i < Math.Max(1, openRetries); i++)
            {
                try
                {
                    port = new SerialPort(portName, (int)baudrate,
                        parity == PartyBits.Odd ? Parity.Odd : parity == PartyBits.Even ? Parity.Even : Parity.None,
                        (int)dataBits,
                        stopBits == StopBits.Two ? System.IO.Ports.StopBits.Two : System.IO.Ports.StopBits.One);
                    port.ReadTimeout = readTimeout;
                    port.WriteTimeout = readTimeout;
                    port.Open();
                    return true;
                }
                catch (Exception)
                {
                    Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Discards stale input and output.
        /// </summary>
        public void ComPurge()
        {
            port.DiscardInBuffer();
            port.DiscardOutBuffer();
        }

        public void Write(byte[] data)
        {
            port.Write(data, 0, data.Length);
        }

        /// <summary>
        /// One whole frame, put together from partial reads. Throws TimeoutException when no whole
        /// frame arrives within the read timeout.
        /// </summary>
        public byte[] Read()
        {
            byte[] frame = new byte[frameSize];
            int count = 0;
            DateTime limit = DateTime.Now.AddMilliseconds(readTimeout);
            while (count < frameSize)
            {
                int rest = (int)(limit - DateTime.Now).TotalMilliseconds;
                if (rest <= 0)
                {
                    throw new TimeoutException();
                }
                port.ReadTimeout = rest;
                count += port.Read(frame, count, frameSize - count);
            }
            return frame;
        }

        public void Close()
        {
            if (port != null)
            {
                port.Dispose();
                port = null;
            }
        }

        /// <summary>
        /// Writes the CRC of bytes 0-61 into bytes 62-63 (low byte first) and returns the frame.
        /// The variant is CRC-16/MODBUS: reflected polynomial 0xA001, initial value 0xFFFF.
        /// </summary>
        public static byte[] MakeCrc16(byte[] frame)
        {
            ushort crc = Crc16(frame);
            frame[62] = (byte)(crc & 0xFF);
            frame[63] = (byte)(crc >> 8);
            return frame;
        }

        public static bool CheckCrc16(byte[] frame)
        {
            ushort crc = Crc16(frame);
            return frame[62] == (byte)(crc & 0xFF) && frame[63] == (byte)(crc >> 8);
        }

        private static ushort Crc16(byte[] frame)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < 62; i++)
            {
                crc ^= frame[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
