/*
 * TCP client that connects, reads and writes asynchronously and moves data between socket
 * callbacks and two worker threads through locked queues. Each received chunk is copied into the
 * receive queue, and the receive worker raises EventClientTcp for it. A non-direct Send enqueues
 * bytes, which the send worker then writes directly to the stream. The socket reference is guarded
 * by one static lock shared by every instance, so opens, direct writes and closes on separate
 * clients also wait on each other. Close drops unsent data and stops both workers.
 */
using System;
using System.Threading;
using System.Collections;
using System.Net.Sockets;
using System.Text;

// uses the following namespace
using Common;

namespace DaliCommunication.Adapter.Lan
{
    /// <summary>
    /// Passed as the event's sender, not as its EventArgs. For dataReceived, data holds the
    /// received bytes; for error, it holds the ASCII bytes of a message.
    /// </summary>
    public class ClientTcpEvent
    {
        public ClientTcp.EventType eventType = ClientTcp.EventType.none;
        public Object data = null;

        public ClientTcpEvent()
        { }
	}

	public class ClientTcp
	{
        public event EventHandler EventClientTcp;

		public enum EventType
		{
			none,
			dataReceived,
			error
		}

		// declare static sync variables
		private static Object syncTcpClient = new object();    // tcpClient, tcpStream

		// declare the signal
		public ManualResetEvent connectDone = new ManualResetEvent(false);
		public ManualResetEvent sendDone = new ManualResetEvent(false);

		// declare the buffers
		System.Net.Sockets.TcpClient tcpClient = null;
		/// <summary>
		/// Every read reuses this buffer, and its length caps the size of each chunk passed on.
		/// </summary>
		byte[] tcpBufferIn = null;

		Queue rcvQueue = new Queue(100);
		public object rcvQueueLocker = new object();
		Queue sndQueue = new Queue();
		public object sndQueueLocker = new object();

		public ThreadEx thread_Snd = null;
		public ThreadEx thread_Rcv = null;

        public int    port = 0;		// the port on the server
        public string host = string.Empty;	// the server address

		// constructors
        public ClientTcp()
        {
            // erzeuge Receive Puffer
            tcpBufferIn = new byte[1024];
        }
        public ClientTcp(int bufferSize)
        {
            // erzeuge Receive Puffer
            tcpBufferIn = new byte[bufferSize];
        }
		// destructor
        ~ClientTcp()
        {
        }

        private void StartWorker()
		{
            try
            {
                ThreadEx.StartThread(ref thread_Rcv, new ThreadEx.ThreadStartEx(ThreadRcv));
                ThreadEx.StartThread(ref thread_Snd, new ThreadEx.ThreadStartEx(ThreadSnd));
            }
            catch { }
		}
        /// <summary>
        /// Handlers receive the ClientTcpEvent as sender and must check its type; any exception a
        /// handler throws is swallowed here.
        /// </summary>
        private void FireEvent(EventType parEvent, Object parData)
		{
            try
            {
                if (EventClientTcp != null)
                {
                    ClientTcpEvent e = new ClientTcpEvent();
                    e.eventType = parEvent;
                    e.data = parData;

                    EventClientTcp(e, new EventArgs());
                }
            }
            catch { }
		}
		private void StopWorker()
		{
            try
            {
                ThreadEx.StopThread(ref thread_Rcv, rcvQueueLocker);
                ThreadEx.StopThread(ref thread_Snd, sndQueueLocker);
            }
            catch { }
		}

		/// <summary>
		/// Handles at most one queued chunk per call. It waits, with the lock released, until data
		/// arrives or termination is requested. It then raises the event outside the lock, so a
		/// slow handler does not keep OnDataReceive from enqueueing.
		/// </summary>
		private void ThreadRcv(Object sender)
		{
            try
            {
                ThreadEx myThread = (ThreadEx)sender;

                byte[] rcvData = null;
                lock (rcvQueueLocker)
                {
                    while (rcvQueue.Count == 0 && !myThread.Terminate)
                    {
                        Monitor.Wait(rcvQueueLocker);
                    }
                    if (rcvQueue.Count != 0)
                    {
                        rcvData = (byte[])rcvQueue.Dequeue();
                    }
                }

                if (rcvData != null && !myThread.Terminate)
                {
                    FireEvent(EventType.dataReceived, rcvData);
                }
            }
            catch { }
		}
		/// <summary>
		/// Follows the same pattern as ThreadRcv for outgoing data. The dequeued bytes go out
		/// through a direct Send, which blocks until the write callback fires.
		/// </summary>
		private void ThreadSnd(Object sender)
		{
            try
            {
                ThreadEx myThread = (ThreadEx)sender;
            
                byte[] sndData = null;
                lock (sndQueueLocker)
                {
                    while (sndQueue.Count == 0 && !myThread.Terminate)
                    {
                        Monitor.Wait(sndQueueLocker);
                    }
                    if (sndQueue.Count != 0)
                    {
                        sndData = (byte[])sndQueue.Dequeue();
                    }
                }

                if (sndData != null && !myThread.Terminate)
                {
                    this.Send(sndData, true);
                }
            }
            catch { }
		}

        /// <summary>
        /// Close runs first, so reopening discards the previous socket and send queue before the
        /// workers restart. The wait for OnConnect is capped at 1000 ms. If the connection
        /// completes later, this call returns false, but OnConnect still starts reading.
        /// </summary>
        public bool Open(String parHost, int parPort)
		{
			try 
			{	
				this.Close();

				this.StartWorker();

				host = parHost;
				port = parPort;

				connectDone.Reset();
                lock (syncTcpClient)
                {
    				tcpClient = new System.Net.Sockets.TcpClient();
				    tcpClient.BeginConnect(parHost, parPort, 
					    new AsyncCallback(this.OnConnect), tcpClient );
				    connectDone.WaitOne(1000);
                }
			} 
			catch 
			{
			}
			return this.IsConnected();
		}
        public bool Send(String parStringData, bool parDirect)
		{
			bool back = false;
			try
			{
                if (parStringData != null && parStringData.Length != 0)
                {
                    back = Send(Encoding.ASCII.GetBytes(parStringData.ToCharArray()), parDirect);
                }
			}
			catch
			{
			}
			return back;
		}
        /// <summary>
        /// Clamps the size to the array and sends a copy; for example, a 10-byte array with size 20
        /// sends 10 bytes. Because of the copy, the caller may reuse its array after a queued send.
        /// </summary>
        public bool Send(Byte[] parData, int parDataSize, bool parDirect)
        {
            bool back = false;
            try
            {
                if (parData != null && parDataSize > 0)
                {
                    parDataSize = (parData.Length < parDataSize) ? parData.Length : parDataSize;
                    byte[] tmp = new byte[parDataSize];
                    System.Array.Copy(parData, tmp, parDataSize);

                    back = Send(tmp, parDirect);
                }
            }
            catch
            {
            }
            return back;
        }

        /// <summary>
        /// Queued mode returns true as soon as the bytes are enqueued. Direct mode holds the static
        /// lock for the whole write and waits without a timeout for OnDataSend. GetStream throws
        /// when the client is not connected, and the catch turns that into false.
        /// </summary>
        private bool Send(Byte[] parData, bool parDirect)
		{
			bool back = false;
			try
			{
                if (parData != null)
                {
                    if (parDirect == false)
                    {
                        lock (sndQueueLocker)
                        {
                            sndQueue.Enqueue(parData);
                            Monitor.PulseAll(sndQueueLocker);
                            back = true;
                        }
                    }
                    else
                    {
                        lock (syncTcpClient)
                        {
                            if ((tcpClient != null) && (tcpClient.GetStream() != null))
	    				    {
                                this.sendDone.Reset();
                                tcpClient.GetStream().BeginWrite(parData, 0, parData.Length,
                                  new AsyncCallback(this.OnDataSend), tcpClient.GetStream());
                                this.sendDone.WaitOne();
                                back = true;
                            }
                            else
                            {
	    					    String errorMessage = "Not connected to host";
                                FireEvent(EventType.error, Encoding.ASCII.GetBytes(errorMessage.ToCharArray()));
		    			    }
                        }
                    }
                }
			}
			catch
			{
			}
			return back;
		}

        /// <summary>
        /// Sets tcpClient to null even when it was not connected, so IsConnected reports false
        /// afterwards; the receive queue is left untouched.
        /// </summary>
        public void Close()
		{
			try
			{
                lock (syncTcpClient)
                {
                    if (tcpClient != null)
                    {
                        // close client
                        if (tcpClient.Connected)
                        {
                            if (tcpClient.GetStream() != null)
                            {
                                tcpClient.GetStream().Close();
                            }
                            tcpClient.Close();
                        }
                        tcpClient = null;
                    }

                    // clear send queue
                    this.sndQueue.Clear();

                    // stop thread
                    this.StopWorker();
                }
			}
			catch
			{
			}
		}

		/// <summary>
		/// Releases the waiting sender before EndWrite completes the write, and any error from
		/// EndWrite is swallowed.
		/// </summary>
		private void OnDataSend(IAsyncResult ar)
		{
            try
            {
                sendDone.Set();
                NetworkStream tmpStream = (NetworkStream)ar.AsyncState;
                tmpStream.EndWrite(ar);
            }
            catch
            {
            }
		}

		public bool IsConnected()
		{
			bool back = false;
			try
			{
                lock(syncTcpClient)
                {
                    if (tcpClient != null && tcpClient.Connected)
                    {
                        back = true;
                    }
                }
			}
			catch
			{
			}
			return back;
		}

		/// <summary>
		/// Signals the waiting Open first. Then, if the socket reports connected, it starts the
		/// first read into tcpBufferIn.
		/// </summary>
		public void OnConnect(IAsyncResult ar)
		{
            try
            {
                connectDone.Set();
                TcpClient tmpClient = (TcpClient)ar.AsyncState;
                if (tmpClient != null && tmpClient.Connected)
                {
                    tmpClient.GetStream().BeginRead(tcpBufferIn, 0, tcpBufferIn.Length,
                      new AsyncCallback(this.OnDataReceive), tmpClient.GetStream());
                }
                tmpClient.EndConnect(ar);
            }
            catch
            {
            }
		}
		/// <summary>
		/// Copies the bytes out of tcpBufferIn before issuing the next read, because that read
		/// reuses the same buffer. A read of 0 bytes means the peer closed, and no further read is
		/// started. With a 100-byte buffer, 250 bytes from the peer arrive as at least three
		/// chunks.
		/// </summary>
		public void OnDataReceive(IAsyncResult ar)
		{
			try
			{
                if (IsConnected() == true)
                {
                    NetworkStream tmpStream = (NetworkStream)ar.AsyncState;
                    // get the number of bytes received
                    int bytesIn = 0;
                    byte[] rcvData = null;
                    bytesIn = tmpStream.EndRead(ar);
                    if (bytesIn != 0)
                    {
                        rcvData = new byte[bytesIn];
                        System.Array.Copy(tcpBufferIn, rcvData, bytesIn);

                        lock(rcvQueueLocker)
                        {
                            rcvQueue.Enqueue(rcvData);
                            Monitor.PulseAll(rcvQueueLocker);
                        }

                        // keep reading
                        tmpStream.BeginRead(tcpBufferIn, 0, tcpBufferIn.Length,
                                            new AsyncCallback(this.OnDataReceive), tmpStream);
                    }
                }
			}
			catch
			{
			}
		}
    }
}
