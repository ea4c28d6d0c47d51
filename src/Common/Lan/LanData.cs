/*
 * Reads and writes a unit's network settings (DHCP flag, IP address, subnet mask, gateway and
 * port) through its adapter's option channel, and reads the address currently in use. Each setter
 * builds a set-parameter command for one numeric option code, sends it with no callback and
 * returns 1, or returns -1 when the unit or adapter is null or the send throws. Each getter resets
 * the shared event, sends a query with a private callback and a fresh list, then blocks for up to
 * the timeout. It returns the one value the callback added, or the caller's default if no value
 * arrived. All getters share one event, so getter calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;                             // Debug
using System.Threading;
using Professional;
using System.Net;

namespace Common.Lan
{
    public class LanData
    {
        /// <summary>
        /// Signalled by every reply callback. Getters Reset it before sending and wait on it
        /// afterwards, so it joins the callback thread to the waiting caller.
        /// </summary>
        private ManualResetEvent lanDataDone = new ManualResetEvent(false);
        /// <summary>
        /// Upper bound for each getter's wait. When no reply arrives in this time, the list stays
        /// empty and the getter returns its default.
        /// </summary>
        int timeout = 800; // 800 millisec

        
        //##########################################################################################################
        // DHCP
        //##########################################################################################################

        public int SetDHPC(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, Boolean parDHPC)
        {
            // Stays -1 when the unit or adapter is null or anything in the try throws, because the
            // catch swallows the exception.
            int result = -1;

            try
            {

                if (parDaliUnit != null && parDaliUnit.adapter != null)
                {
                    byte[] data = new byte[1];

                    // A single-byte payload: true is sent as 1 and false as 0.
                    data[0] = parDHPC ? (byte)1 : (byte)0;

                    byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperSetParameterOption(1, data);
                    // Null callback and tag mean no reply is awaited. A result of 1 therefore only
                    // says the send returned without throwing, not that the device took the value.
                    parDaliUnit.adapter.OptionSend(cmd, null, null);

                    result = 1;
                }

            }
            catch
            {

            }

            return result;

        }

        //---------------------------------------------------------------------------------------------------------

        public Boolean GetDHPC(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, Boolean parDefaultValue)
        {
            Boolean result = parDefaultValue;


            if (parDaliUnit != null && parDaliUnit.adapter != null)
            {


                // A new list per call carries the decoded value from the callback back to this
                // method. It is passed as the tag, so a late reply from an earlier call fills that
                // call's list, not this one.
                List<object> iterTransfer = new List<object>();

                // Reset before sending, so a signal left from an earlier reply cannot release this
                // wait at once.
                lanDataDone.Reset();


                byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperQueryParameterOption(1);

                parDaliUnit.adapter.OptionSend(cmd, this.DlgDhcpResult, iterTransfer);


                // The wait's return value is ignored. Whether the call timed out is judged only by
                // what the callback put in the list.
                lanDataDone.WaitOne(timeout, true);

                // Exactly one entry is required. An empty list after a timeout, or any other
                // count, keeps the default.
                if (iterTransfer.Count == 1)
                {
                    if (iterTransfer[0] is Boolean)
                    {
                        result = (Boolean)iterTransfer[0];
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Reply callback for option 1. It decodes the payload into a bool and always signals the
        /// waiting getter.
        /// </summary>
        private void DlgDhcpResult(byte[] data, object tag)
        {
            try
            {
                byte[] rc = DaliCommunication.Adapter.Adapter_Base.HelperGetParameterOption(1, data);
                List<object> iterTransfer = tag as List<object>;

                if (rc != null && iterTransfer != null)
                {
                    // Any nonzero first byte counts as true. For example, 0 gives false while 1 or
                    // 255 give true. An empty payload throws here, and the catch leaves the list
                    // empty.
                    iterTransfer.Add(!(rc[0] == 0));       // DHCP on
                }

            }
            catch
            {
            }

            // Set outside the try, so the getter is released even when decoding threw. In that
            // case it returns its default straight away instead of waiting the full timeout.
            this.lanDataDone.Set();
        }

        //##########################################################################################################
        // Subnet Mask
        //##########################################################################################################

        public int SetSubNetMask(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, IPAddress parIp)
        {
            int result = -1;

            try
            {

                if (parDaliUnit != null && parDaliUnit.adapter != null)
                {
                    // GetAddressBytes yields 4 bytes for IPv4 and 16 for IPv6, and they are passed
                    // on as they are. A null parIp throws here and ends in the -1 result.
                    byte[] ipAddress = parIp.GetAddressBytes();                                                              //converting to byte[]
                    // Option code 3 is used both for this set command and for GetSubNetMask's
                    // query and decode.
                    byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperSetParameterOption(3, ipAddress);

                    parDaliUnit.adapter.OptionSend(cmd, null, null);


                    result = 1;
                }

            }
            catch
            {

            }

            return result;

        }

        //---------------------------------------------------------------------------------------------------------


        public IPAddress GetSubNetMask(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, IPAddress parDefaultValue)
        {

            IPAddress result =  parDefaultValue;

    
            if (parDaliUnit != null && parDaliUnit.adapter != null)
            {


                List<object> iterTransfer = new List<object>();

                lanDataDone.Reset();

                // Query for option 3. Its reply is decoded by DlgSubNetMaskResult.
                byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperQueryParameterOption(3);

                parDaliUnit.adapter.OptionSend(cmd, this.DlgSubNetMaskResult, iterTransfer);


                lanDataDone.WaitOne(timeout, true);

                if (iterTransfer.Count == 1)
                {
                    // Only an IPAddress entry is accepted; anything else keeps the default.
                    if (iterTransfer[0] is IPAddress)
                    {
                        result = iterTransfer[0] as IPAddress;
                    }
                }

            }


            return result;
        }

        private void DlgSubNetMaskResult(byte[] data, object tag)
        {
            try
            {
                // Extracts the option 3 payload. A null result means the reply did not match, and
                // the list stays empty.
                byte[] rc = DaliCommunication.Adapter.Adapter_Base.HelperGetParameterOption(3, data);
                List<object> iterTransfer = tag as List<object>;

                if (rc != null && iterTransfer != null)
                {
                    // Only the first four bytes are copied, giving an IPv4 address. For example,
                    // rc = {255,255,255,0} becomes 255.255.255.0. A payload shorter than four
                    // bytes throws, and the catch leaves the list empty.
                    byte[] ipAddress = new byte[4];

                    ipAddress[0] = rc[0];
                    ipAddress[1] = rc[1];
                    ipAddress[2] = rc[2];
                    ipAddress[3] = rc[3];

                    IPAddress addr = new IPAddress(ipAddress);
                    iterTransfer.Add(addr);
                }

            }
            catch
            {
            }

            this.lanDataDone.Set();
        }

        //##########################################################################################################
        // Gateway
        //##########################################################################################################
        public int SetGateway(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, IPAddress parIp)
        {
            int result = -1;

            try
            {

                if (parDaliUnit != null && parDaliUnit.adapter != null)
                {
                    byte[] ipAddress = parIp.GetAddressBytes();                                                             //converting to byte[]
                    // Option code 4 pairs this setter with GetGateway and DlgGatewayResult.
                    byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperSetParameterOption(4, ipAddress);

                    parDaliUnit.adapter.OptionSend(cmd, null, null);


                    result = 1;
                }

            }
            catch
            {

            }

            return result;
        }


        public IPAddress GetGateway(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, IPAddress parDefaultValue)
        {


            IPAddress result = parDefaultValue;


            if (parDaliUnit != null && parDaliUnit.adapter != null)
            {

                List<object> iterTransfer = new List<object>();

                lanDataDone.Reset();

                // Query for option 4. It follows the same reset, send and wait order as the other
                // getters.
                byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperQueryParameterOption(4);

                parDaliUnit.adapter.OptionSend(cmd, this.DlgGatewayResult, iterTransfer);


                lanDataDone.WaitOne(timeout, true);

                if (iterTransfer.Count == 1)
                {
                    if (iterTransfer[0] is IPAddress)
                    {
                        result = iterTransfer[0] as IPAddress;
                    }
                }

            }


            return result;
        }

        private void DlgGatewayResult(byte[] data, object tag)
        {
            try
            {
                byte[] rc = DaliCommunication.Adapter.Adapter_Base.HelperGetParameterOption(4, data);
                List<object> iterTransfer = tag as List<object>;

                if (rc != null && iterTransfer != null)
                {
                    // Builds an IPv4 address from the first four payload bytes. A shorter payload
                    // throws and is swallowed, so the getter returns its default.
                    byte[] ipAddress = new byte[4];
                    ipAddress[0] = rc[0];
                    ipAddress[1] = rc[1];
                    ipAddress[2] = rc[2];
                    ipAddress[3] = rc[3];

                    IPAddress addr = new IPAddress(ipAddress);
                    iterTransfer.Add(addr);
                }

            }
            catch
            {
            }

            this.lanDataDone.Set();
        }


        //##########################################################################################################
        // IP
        //##########################################################################################################

        public int SetIP(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, IPAddress parIp)
        {
            int result = -1;

            try
            {

                if (parDaliUnit != null && parDaliUnit.adapter != null)
                {
                    byte[] ipAddress = parIp.GetAddressBytes();                                                              //converting to byte[]
                    // Option code 2 pairs this setter with GetIP and DlgIPResult.
                    byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperSetParameterOption(2, ipAddress);

                    parDaliUnit.adapter.OptionSend(cmd, null, null);


                    result = 1;
                }

            }
            catch
            {

            }

            return result;
        }


        public IPAddress GetIP(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, IPAddress parDefaultValue)
        {
            IPAddress result = parDefaultValue;


            if (parDaliUnit != null && parDaliUnit.adapter != null)
            {


                List<object> iterTransfer = new List<object>();

                lanDataDone.Reset();

                // Query for option 2. DlgIPResult decodes the reply into the list that was passed
                // as the tag.
                byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperQueryParameterOption(2);

                parDaliUnit.adapter.OptionSend(cmd, this.DlgIPResult, iterTransfer);


                lanDataDone.WaitOne(timeout, true);

                if (iterTransfer.Count == 1)
                {
                    if (iterTransfer[0] is IPAddress)
                    {
                        result = iterTransfer[0] as IPAddress;
                    }
                }

            }



            return result;
        }

        private void DlgIPResult(byte[] data, object tag)
        {
            try
            {
                byte[] rc = DaliCommunication.Adapter.Adapter_Base.HelperGetParameterOption(2, data);
                List<object> iterTransfer = tag as List<object>;

                if (rc != null && iterTransfer != null)
                {
                    // Builds an IPv4 address from the first four payload bytes, in the same way as
                    // the mask and gateway callbacks.
                    byte[] ipAddress = new byte[4];
                    ipAddress[0] = rc[0];
                    ipAddress[1] = rc[1];
                    ipAddress[2] = rc[2];
                    ipAddress[3] = rc[3];

                    IPAddress addr = new IPAddress(ipAddress);
                    iterTransfer.Add(addr);
                }

            }
            catch
            {
            }

            this.lanDataDone.Set();
        }

        //##########################################################################################################
        // IP Port
        //##########################################################################################################
        public int SetIpPort(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, int parIpPort)
        {
            int result = -1;

            try
            {

                if (parDaliUnit != null && parDaliUnit.adapter != null)
                {


                    // The port goes out as two bytes, low byte first. For example, 8080 (0x1F90)
                    // gives data[0]=0x90 and data[1]=0x1F. Bits above 16 are masked off, so 70000
                    // is sent as 4464.
                    byte[] data = new byte[2];
                    
                    data[0] = (byte)(parIpPort & 0xff);
                    data[1] = (byte)((parIpPort & 0xffff)>>8);

                    // Option code 7 pairs this setter with GetIpPort and DlgIpPortResult.
                    byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperSetParameterOption(7, data);

                    parDaliUnit.adapter.OptionSend(cmd, null, null);


                    result = 1;
                }

            }
            catch
            {

            }

            return result;
        }



        public int GetIpPort(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, int parDefaultValue)
        {
            int result = parDefaultValue;


            if (parDaliUnit != null && parDaliUnit.adapter != null)
            {


                List<object> iterTransfer = new List<object>();

                lanDataDone.Reset();

                byte[] cmd = DaliCommunication.Adapter.Adapter_Base.HelperQueryParameterOption(7);

                parDaliUnit.adapter.OptionSend(cmd, this.DlgIpPortResult, iterTransfer);


                lanDataDone.WaitOne(timeout, true);

                if (iterTransfer.Count == 1)
                {
                    // The callback adds a boxed Int32, so this check and the unboxing cast match
                    // it.
                    if (iterTransfer[0] is Int32)
                    {
                        result = (int)iterTransfer[0];
                    }
                }

            }


            return result;
        }

        private void DlgIpPortResult(byte[] data, object tag)
        {
            try
            {
                byte[] rc = DaliCommunication.Adapter.Adapter_Base.HelperGetParameterOption(7, data);
                List<object> iterTransfer = tag as List<object>;

                if (rc != null && iterTransfer != null)
                {
                    // Rebuilds the port from two bytes, low byte first. For example, {0x90,0x1F}
                    // gives 0x90 | 0x1F00 = 8080, so the result always lies in the range 0 to
                    // 65535.
                    Int32 ipPort = (rc[0] | (rc[1] << 8));
                    iterTransfer.Add(ipPort);
                }

            }
            catch
            {
            }

            this.lanDataDone.Set();
        }



        
        //##########################################################################################################
        // Get Ip Current
        //##########################################################################################################
        public IPAddress GetIPCurrent(DaliCommunication.DaliUnit_BaseExtended parDaliUnit, IPAddress parDefaultValue)
        {
            IPAddress result = parDefaultValue;

        
            if (parDaliUnit != null && parDaliUnit.adapter != null)
            {


                List<object> iterTransfer = new List<object>();

                lanDataDone.Reset();


                // A raw three-byte command with first byte 0x05 and two zero bytes. It is built
                // directly instead of through the parameter helpers, so DlgIPCurrentResult parses
                // the reply itself.
                byte[] cmd = new byte[3];
                cmd[0] = 0x05;

                parDaliUnit.adapter.OptionSend(cmd, this.DlgIPCurrentResult, iterTransfer);


                lanDataDone.WaitOne(timeout, true);

                if (iterTransfer.Count == 1)
                {
                    if (iterTransfer[0] is IPAddress)
                    {
                        result = iterTransfer[0] as IPAddress;
                    }
                }

            }

            return result;
        }

        private void DlgIPCurrentResult(byte[] data, object tag)
        {
            try
            {
                // At least five bytes are needed: one leading byte followed by four address bytes.
                // Shorter replies leave the list empty.
                if (data != null && data.Length > 4)
                {

                    // A reply with any other first byte is ignored, so the getter returns its
                    // default.
                    if (data[0] == 0x06)                                                            //received correct option telegram
                    {

                        List<object> iterTransfer = tag as List<object>;

                        if (iterTransfer != null)
                        {
                            byte[] ipAddress = new byte[4];
                            // Bytes 1 to 4 of the reply form the IPv4 address, and byte 0 is
                            // skipped.
                            ipAddress[0] = data[1];
                            ipAddress[1] = data[2];
                            ipAddress[2] = data[3];
                            ipAddress[3] = data[4];

                            IPAddress addr = new IPAddress(ipAddress);
                            iterTransfer.Add(addr);

                        }                  
                        
                    }

                }

            }
            catch
            {
            }

            

            // Signalled whether or not a valid address was found, so the getter's wait always ends
            // here rather than at the timeout.
            this.lanDataDone.Set();
        }



    }


}
