/*
 * Connects an adapter to a device over TCP and checks the link with periodic pings. Open takes the
 * address from scanned device data or from the configured IpAddress and Port. It then updates the
 * online and available flags, starts the ping loop and, unless told not to, runs the unit's
 * go-online routine. Outgoing frames are queued on the ClientTcp send worker, and incoming chunks
 * arrive through its event and go to SetReceivedData. A missing or mismatched ping answer closes
 * the connection.
 */
using System;
using System.Threading;


using Common;

using DaliCommunication.Adapter.Lan;

namespace DaliCommunication.Adapter
{
    public class Adapter_LAN : Adapter_Base
    {
        /// <summary>
        /// This is the ping timer's period, and the first ping also waits one full period after
        /// PingLoopStart.
        /// </summary>
        private const UInt32 constPingIntervall = 10000;	// ms

        public int Port
        {
            set { port = value; }
            get { return port; }
        }
        public string IpAddress
        {
            set { ipAddress = value; }
            get { return ipAddress; }
        }

        private ClientTcp client = null;

        private System.Threading.Timer timerPingLoop = null;
        private System.Threading.Timer timerPingTimeOut = null;
        private byte pingNumber = 0;

        private int port = 23;
        private string ipAddress = "172.28.161.46";

        public Adapter_LAN()
        {
            Init();

            xmlName = "Adapter_LAN";
            name = "LAN-TCP/IP";
            sendOffset = 0;
            receiveOffset = 0;
            // packageSize also sizes the ClientTcp receive buffer, so each received chunk passed
            // on holds at most 100 bytes.
            packageSize = 100;
            isClearable = true;

            logEnable.Wert = false;

            client = new ClientTcp((int)packageSize);
            if (client != null)
            {
                client.EventClientTcp += new EventHandler(ProcessTcpClientEvent);
            }
        }

        public override void AdapterTerminate()
        {
            try
            {
                if (client != null)
                {
                    client.Close();	// close all ports
                }
            }
            catch { }
        }

        public override String ToString()
        {
            if (this.isOnline.Wert)
            {
                return name + "(" + this.ipAddress + "): Online";
            }
            else
            {
                return name + "(" + this.ipAddress + "): Offline";
            }
        }
        public override bool Open()
        {
            return Open(null, false);
        }
        /// <summary>
        /// base.Open runs first. The device's own address is used only when its connect data is
        /// exactly a LanDevice; otherwise the configured address and port are used.
        /// connectedAddress is written to the unit's properties only on the go-online path.
        /// </summary>
        public override bool Open(Adapter_BaseScan parDevice, bool flagNoGoOnlineProcedure)
        {
            bool back = false;
            string connectedAddress = ipAddress;

            base.Open();

            if (client != null)
            {
                if (parDevice != null && parDevice.connectData.GetType() == typeof(LanDevice))
                {
                    LanDevice lan_device = parDevice.connectData as LanDevice;
                    if (lan_device != null)
                    {
                        back = client.Open(lan_device.ipAddress, lan_device.ipPort);
                        connectedAddress = lan_device.ipAddress;
                    }
                    else
                    {
                        back = client.Open(ipAddress, port);
                    }
                }
                else
                {
                    back = client.Open(ipAddress, port);
                }
            }

            this.isOnline.ValidWert = back;
            if (back)
            {
                this.isAvailable.ValidWert = true;

                this.PingLoopStart();

                if (daliUnit != null && !flagNoGoOnlineProcedure)
                {
                    daliUnit.GoOnline();
                    daliUnit.daliUnitProperties.ipAddress.ValidText = connectedAddress;
                }
            }
            else
            {
                this.isAvailable.ValidWert = false;
            }

            return isOnline.Wert;
        }
        /// <summary>
        /// First, if the socket is connected, the pings are stopped and the socket is closed. Then,
        /// if the flag still reads online, for example because the socket had already dropped, the
        /// pings are stopped again and the flag is cleared.
        /// </summary>
        public override void Close()
        {
            if (client != null && client.IsConnected())
            {
                this.PingLoopStop();
                client.Close();
                this.isOnline.ValidWert = client.IsConnected();
            }
            if (isOnline.Wert)
            {
                this.PingLoopStop();
                this.isOnline.ValidWert = false;
            }

            base.Close();
        }


        #region PingLoop
        /// <summary>
        /// Stops any running loop first, so repeated calls leave only one loop timer.
        /// </summary>
        public void PingLoopStart()
        {
            PingLoopStop();
            timerPingLoop = new Timer(new TimerCallback(DlgPingLoop), null, constPingIntervall,
                                      constPingIntervall);
        }
        public void PingLoopStop()
        {
            if (timerPingLoop != null)
            {
                timerPingLoop.Dispose();
                timerPingLoop = null;
            }
            if (timerPingTimeOut != null)
            {
                timerPingTimeOut.Dispose();
                timerPingTimeOut = null;
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread. The counter is a byte, so it wraps from 255 to 0, and
        /// answers are matched by equality only. The timeout is armed before the ping goes out,
        /// so a quick answer always finds it to dispose.
        /// </summary>
        public void DlgPingLoop(object state)
        {
            pingNumber++;
            if (timerPingTimeOut != null)
            {
                timerPingTimeOut.Dispose();
                timerPingTimeOut = null;
            }
            timerPingTimeOut = new Timer(new TimerCallback(DlgPingTimeOut), null, 5000, -1);
            SendPing(pingNumber, new DlgSetPingData(DlgPingLoopResult));
        }
        /// <summary>
        /// Any answer cancels the pending timeout. An answer whose number differs from the current
        /// counter closes the connection; for example, reply 7 while the counter is 8 closes it.
        /// </summary>
        public void DlgPingLoopResult(byte number)
        {
            if (timerPingTimeOut != null)
            {
                timerPingTimeOut.Dispose();
                timerPingTimeOut = null;
            }
            if (number != pingNumber)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Fires 5000 ms after a ping that got no answer; Close also stops the ping loop.
        /// </summary>
        public void DlgPingTimeOut(object state)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Returns true once the data is queued for the send worker, not once it has been written
        /// to the socket.
        /// </summary>
        public override bool TransmitRawData(Byte[] data)
        {
            if (client != null && client.IsConnected())
            {
                // send via tcp client
                this.client.Send(data, data.Length, false);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// ClientTcp raises its event with a ClientTcpEvent as the sender, so the sender's type
        /// shows what happened. Only dataReceived is handled; error events are dropped.
        /// </summary>
        private void ProcessTcpClientEvent(Object sender, EventArgs e)
        {
            try
            {
                ClientTcpEvent tcpClientEvent = null;
                Type sType = sender.GetType();
                if (sType == typeof(ClientTcpEvent))
                {
                    tcpClientEvent = (ClientTcpEvent)sender;
                    switch (tcpClientEvent.eventType)
                    {
                        case ClientTcp.EventType.dataReceived:
                            SetReceivedData((Byte[])tcpClientEvent.data);
                            break;

                        default:
                            break;
                    }
                }
            }
            catch
            {
            }
        }

    }
}
