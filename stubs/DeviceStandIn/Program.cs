// Stand-in for the safety controller, which is a device and is not rebuilt. It opens the serial
// port given as its first argument and answers every telegram of the protocol of
// src/Communication.cs and src/Commands.cs from state it keeps in memory: the running logic and
// five history slots, the PLC-link setting, the password, the lockout history (the further
// arguments, newest first), its identity, the live status, a memory image, and the two resets. Framing and CRC come from the program's own CdcConnector.
//
//   dotnet run --project stubs/DeviceStandIn -- PORT [LOCKOUT-CODE ...]
using System;
using System.Linq;
using System.Text;
using SF_C20;

namespace DeviceStandIn
{
    public static class Program
    {
        private const byte ACK = 0x06;
        private const byte DC1 = 0x11;

        private static byte[] running;
        private static byte[][] history;
        private static byte[] plcLink;
        private static byte[] password;
        private static byte[] lockouts;
        private static byte[] memory;
        private static string deviceCode = "20A2";
        private static string serialNumber = "A00001";
        private static byte[] initialLockouts;

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: DeviceStandIn PORT [LOCKOUT-CODE ...]");
                return 2;
            }
            initialLockouts = args.Skip(1).Select(byte.Parse).Concat(new byte[5]).Take(5).ToArray();
            FullReset();
            var cdc = new CdcConnector(3, 64, 24 * 3600 * 1000);
            if (!cdc.Open(args[0], CdcConnector.Baudrates.Br9600bps, CdcConnector.DataBits.Bit8,
                          CdcConnector.PartyBits.Invalid, CdcConnector.StopBits.One))
            {
                Console.Error.WriteLine("cannot open " + args[0]);
                return 1;
            }
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                byte[] frame;
                try
                {
                    frame = cdc.Read();
                }
                catch (TimeoutException)
                {
                    continue;
                }
                if (!CdcConnector.CheckCrc16(frame))
                {
                    continue;
                }
                // A logic write is four frames: the three that follow carry no header.
                byte[][] frames = frame[4] == 0x20
                    ? new[] { frame, cdc.Read(), cdc.Read(), cdc.Read() }
                    : new[] { frame };
                foreach (var reply in Answer(frames))
                {
                    cdc.Write(CdcConnector.MakeCrc16(reply));
                }
            }
        }

        private static byte[][] Answer(byte[][] frames)
        {
            byte[] request = frames[0];
            byte group = request[4], code = request[5];
            switch (group)
            {
                case 0x20:
                case 0x21:
                case 0x22:
                    if (code == 1)
                    {
                        // Check phase: each frame comes back with its data bytes inverted.
                        return frames.Select(f =>
                        {
                            byte[] echo = Reply(DC1);
                            for (int i = 6; i < 62; i++)
                            {
                                echo[i] = (byte)~f[i];
                            }
                            return echo;
                        }).ToArray();
                    }
                    if (code != 2)
                    {
                        return new byte[0][];
                    }
                    // Commit phase: only now does the write change the state.
                    if (group == 0x20)
                    {
                        byte[] image = new byte[256];
                        for (int k = 0; k < 4; k++)
                        {
                            Array.Copy(frames[k], 0, image, k * 64, 64);
                        }
                        running = image;
                        history = new[] { (byte[])image.Clone() }.Concat(history.Take(4)).ToArray();
                        Array.Copy(image, 0, memory, 0, 256);
                    }
                    else if (group == 0x21)
                    {
                        plcLink = request.Skip(6).Take(3).ToArray();
                    }
                    else
                    {
                        password = request.Skip(6).Take(2).ToArray();
                    }
                    return new[] { Reply(ACK) };
                case 0x01:
                    return new[] { Identity(Reply(DC1)) };
                case 0x02:
                    byte[] identity = Identity(Reply(DC1));
                    for (int i = 0; i < 6; i++)
                    {
                        identity[21 - i] = (byte)serialNumber[i];
                    }
                    return new[] { identity };
                case 0x10:
                    byte[] logic = code == 0x0F ? running : history[code - 0x10];
                    return Enumerable.Range(0, 4).Select(k =>
                    {
                        byte[] part = logic.Skip(k * 64).Take(64).ToArray();
                        if (k == 0)
                        {
                            Array.Copy(Reply(DC1), part, 6);
                        }
                        return part;
                    }).ToArray();
                case 0x11:
                    return new[] { Data(plcLink) };
                case 0x12:
                    return new[] { Data(password) };
                case 0x13:
                    return new[] { Data(new[] { lockouts[code - 0x10] }) };
                case 0x30:
                    if (code == 0x21)
                    {
                        FullReset();
                    }
                    else
                    {
                        SettingsReset();
                    }
                    return new[] { Reply(ACK) };
                case 0x40:
                    int start = BitConverter.ToInt32(request, 8);
                    int end = BitConverter.ToInt32(request, 12);
                    byte[] read = Reply(DC1);
                    for (int i = 0; i < 56 && start + i <= end && start + i < memory.Length; i++)
                    {
                        read[6 + i] = memory[start + i];
                    }
                    return new[] { read };
                case 0x50:
                    deviceCode = new string(new[] { (char)request[9], (char)request[8], (char)request[7], (char)request[6] });
                    serialNumber = Encoding.ASCII.GetString(Enumerable.Range(0, 6).Select(i => request[21 - i]).ToArray());
                    return new[] { Reply(ACK) };
                default:
                    return new byte[0][];
            }
        }

        /// <summary>A reply frame: 21 01 and DC1 or ACK; the rest zero until the data is set.</summary>
        private static byte[] Reply(byte kind)
        {
            byte[] frame = new byte[64];
            frame[0] = 0x21;
            frame[1] = 0x01;
            frame[2] = kind;
            return frame;
        }

        private static byte[] Data(byte[] data)
        {
            byte[] frame = Reply(DC1);
            Array.Copy(data, 0, frame, 6, data.Length);
            return frame;
        }

        /// <summary>
        /// Version "1.10", logic number 0 (the user's own logic) and the device code: its first two
        /// characters are the number at 13, its last two the model at 12 (A3 1, A2 2, T1 5, else 0).
        /// The live I/O states stay off: nothing is wired to the stand-in.
        /// </summary>
        private static byte[] Identity(byte[] frame)
        {
            Encoding.ASCII.GetBytes("1.10").CopyTo(frame, 6);
            frame[10] = 0;
            string model = deviceCode.Substring(2);
            frame[12] = (byte)(model == "A3" ? 1 : model == "A2" ? 2 : model == "T1" ? 5 : 0);
            frame[13] = byte.Parse(deviceCode.Substring(0, 2));
            return frame;
        }

        /// <summary>The factory logic (write time all 0xFF), PLC link 9600 bit/s, no parity, 1 stop bit, address 1, password unset.</summary>
        private static void SettingsReset()
        {
            running = new byte[256];
            for (int i = 8; i < 16; i++)
            {
                running[i] = 0xFF;
            }
            plcLink = new byte[] { 0x80, 0, 1 };
            password = new byte[] { 0xFF, 0xFF };
        }

        private static void FullReset()
        {
            SettingsReset();
            history = Enumerable.Range(0, 5).Select(i => new byte[256]).ToArray();
            lockouts = (byte[])initialLockouts.Clone();
            memory = new byte[4096];
            Array.Copy(running, 0, memory, 0, 256);
        }
    }
}
