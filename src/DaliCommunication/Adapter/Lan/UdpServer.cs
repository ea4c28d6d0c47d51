/*
 * Sends ASCII strings as UDP datagrams and, once started, listens on InPort in a background
 * thread. Each received datagram is decoded as ASCII and passed to the empfang delegate. The
 * inAktiv flag records whether a listener thread is running. Start and Stop toggle it, and
 * changing InPort restarts an active listener. A socket error ends the listening thread and is
 * reported through error.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Common;


namespace DaliCommunication.Adapter.Lan
{
    public class UdpServer
    {


        // Informations-Events

        public DelegateMessage empfang = null;
        public DelegateMessage error = null;


        // Variablen Deklarationen

        private UdpClient outUdpClient;
        private UdpClient inUdpClient;
        private Thread inThread;

        private String outAddress;
        private int outPort;
        private int inPort;
        private bool inAktiv = false;

        // Konstruktoren
		
		public UdpServer()
        {
            // Erzeuge Sockets

            outUdpClient = new UdpClient();
            inUdpClient = new UdpClient();
       }


		// Eigenschaftenmethoden

        public String OutAddress
        {
            set
            {
                outAddress = value;
            }
            get
            {
                return outAddress;
            }
        }

        public int OutPort
        {
            set
            {
                outPort = value;
            }
            get
            {
                return outPort;
            }
        }

        // Methoden-Bereich

        public bool Senden(String s, String address, int port)
        {
            bool back = false;

            // ASCII encoding sends any character outside ASCII as '?', and a failed send returns
            // false instead of throwing.
            Byte[] sendbyte = Encoding.ASCII.GetBytes(s);
            try
            {
                outUdpClient.Send(sendbyte, sendbyte.Length, address, port);
                back = true;
            }
            catch
            {
                back = false;
            }
            return back;
        }

        public bool Senden(String s)
        {
            return Senden(s, outAddress, outPort);
        }

        // In Socket                

        public int InPort
        {
            // Stops and restarts the listener around the change, so an active server rebinds to
            // the new port.
            set
            {
                bool aktiv = false;

                if (inAktiv)
                {
                    Stop();
                    aktiv = true;
                }

                inPort = value;

                if (aktiv) Start();
            }
            get
            {
                return inPort;
            }
        }

        public bool InAktiv
        {
            get
            {
                return inAktiv;
            }
            // The setter ignores its value; Start and Stop are what change the flag.
            set
            {
            }
        }

        public void Start()
        {
            // Does nothing when a listener is already running or when the port is 0 or negative.
            if (!inAktiv && inPort > 0)
            {
                try
                {
                    inThread = new Thread(new ThreadStart(EmpfangLoop));
                    inThread.Start();
                    inAktiv = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Closing the socket makes a blocked Receive throw, which ends the loop if the abort has
        /// not already done so.
        /// </summary>
        public void Stop()
        {
            if (inAktiv)
            {
                inAktiv = false;
                try
                {
                    inThread.Abort();
                    if (inUdpClient != null) inUdpClient.Close();
                }
                catch
                {
                }
            }
        }

        // Inport

        public void EmpfangLoop()
        {
            IPEndPoint remoteHost;

            try
            {
                // Binds a new socket to inPort, replacing the reference created in the
                // constructor. If the bind fails, inAktiv is cleared and the thread ends.
                inUdpClient = new UdpClient(inPort);
                remoteHost = new IPEndPoint(IPAddress.Any, 0);
            }
            catch
            {
                inAktiv = false;

                return;
            }

            while (true)
            {
                try
                {
                    Byte[] daten = inUdpClient.Receive(ref remoteHost);
                    string rcvdata = Encoding.ASCII.GetString(daten);
                    if (empfang != null)
                    {
                        empfang(rcvdata.ToString());
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    if (error != null) error(ex.ToString());

                    // Clears the flag only if this thread is still the registered listener, so an
                    // old loop exiting after a restart does not mark the new one inactive.
                    if (inThread == Thread.CurrentThread) inAktiv = false;

                    return;
                }
                catch (SocketException ex)
                {
                    if (error != null) error(ex.ToString());

                    if (inThread == Thread.CurrentThread) inAktiv = false;

                    return;
                }
                catch
                {
                    if (inThread == Thread.CurrentThread) inAktiv = false;
                    return;
                }

                Thread.Sleep(1);
            }
        }      
    }
}
