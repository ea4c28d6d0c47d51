/*
 * Describes one step of the sequence exchange with the adapter: a type, a port, four parameter
 * bytes and a data block for block transfers. The constructors build Data steps whose param_0 is a
 * format code: 0x30 two bytes, 0x38 three bytes, 0x11 vendor and 0x48 single byte.
 * DaliSequenceItem.ToDaliEvent and ToString read that code back. AddBlockStep packs several Data
 * steps into one step's param_data. FromUsbBinary parses a received frame of a six-byte header
 * followed, for AnswerBlock, by up to 76 data bytes, and ToBinary writes the same layout. What the
 * four parameters mean depends on type, as ToString shows.
 */
using System;
using System.Text;
using Common;

namespace DaliCommunication
{
    public class DaliSequenceStep
    {
        /// <summary>
        /// Decides how param_0 to param_3 are read; ToString shows the layout for each type.
        /// </summary>
        public TypeDaliSequenceStepType type;
        /// <summary>
        /// Port index from 0; ToString shows 0 to 3 as A to D.
        /// </summary>
        public byte port;
        public byte param_0;
        public byte param_1;
        public byte param_2;
        public byte param_3;

        /// <summary>
        /// 76 bytes when used: four per command when filled by AddBlockStep, or raw answer bytes
        /// from FromUsbBinary, read two per command by DaliSequenceItem.SetAnswer.
        /// </summary>
        public byte[] param_data = null;		//nutzbare Daten bei Answer Block

        public DaliSequenceStep()
        {
        }

		/// <summary>
		/// Parses a received frame whose header starts at offset.
		/// </summary>
		public DaliSequenceStep(byte[] data, byte offset)
		{
			this.FromUsbBinary(data, offset);
		}

		public DaliSequenceStep(byte port, TypeDaliSequenceStepType type, byte param_0)
        {
            this.port = port;
            this.type = type;
            this.param_0 = param_0;
        }

        public DaliSequenceStep(byte port, TypeDaliSequenceStepType type, byte param_0, byte param_1)
        {
            this.port = port;
            this.type = type;
            this.param_0 = param_0;
            this.param_1 = param_1;
        }

        public DaliSequenceStep(byte port, TypeDaliSequenceStepType type, byte param_0, byte param_1, byte param_2)
        {
            this.port = port;
            this.type = type;
            this.param_0 = param_0;
            this.param_1 = param_1;
            this.param_2 = param_2;
        }

        /// <summary>
        /// 16Bit Kommando, Standard
        /// </summary>
        public DaliSequenceStep(byte highByte, byte lowByte)
        {
            // Port is not set and stays 0 until changed.
            this.type = TypeDaliSequenceStepType.Data;
            this.param_0 = 0x30;
            this.param_1 = highByte;
            this.param_2 = lowByte;
        }

        /// <summary>
        /// 24Bit Kommando, Standard
        /// </summary>
		public DaliSequenceStep(byte highByte, byte lowByte, byte thirdbyte)
        {
            this.type = TypeDaliSequenceStepType.Data;
            this.param_0 = 0x38;
            this.param_1 = highByte;
            this.param_2 = lowByte;
            this.param_3 = thirdbyte;
        }

        /// <summary>
        /// 16Bit-Kommando, herstellerspezifisch
        /// </summary>
		public DaliSequenceStep(byte highByte, byte lowByte, bool vendor)
        {
            this.type = TypeDaliSequenceStepType.Data;
            this.param_0 = 0x11;
            this.param_1 = highByte;
            this.param_2 = lowByte;
            if (vendor)
            {
                // Bit 0x80 in param_3 marks the vendor variant; ToString prints param_3 in decimal
                // for these steps.
                this.param_3 = 0x80;
            }
            else
            {
                this.param_3 = 0x00;
            }
        }

        /// <summary>
        /// 8Bit Kommando (RS232)
        /// </summary>
        public DaliSequenceStep(byte dataByte)
        {
            this.type = TypeDaliSequenceStepType.Data;
            this.param_0 = 0x48;
            // Only param_1 is used; param_2 and param_3 stay 0.
            this.param_1 = Binary.ReverseByte(dataByte);	//Bit vertauschen!
        }


        /// <summary>
        /// Erstellt eine zweite Kopie.
        /// </summary>
        /// <returns></returns>
        public DaliSequenceStep MakeCopy()
        {
            DaliSequenceStep copy = new DaliSequenceStep();
            copy.type = this.type;
            copy.port = this.port;
            copy.param_0 = this.param_0;
            copy.param_1 = this.param_1;
            copy.param_2 = this.param_2;
            copy.param_3 = this.param_3;
            if (this.param_data != null)
            {
                // Cloning a byte array gives a separate array, so the copy's block can change on
                // its own.
                copy.param_data = (byte[])this.param_data.Clone();
            }
            return copy;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Ports 0 to 3 print as A to D and any other port as ?.
            switch (port)
            {
                case 0:
                    sb.Append("A: ");
                    break;
                case 1:
                    sb.Append("B: ");
                    break;
                case 2:
                    sb.Append("C: ");
                    break;
                case 3:
                    sb.Append("D: ");
                    break;
                default:
                    sb.Append("?: ");
                    break;
            }
            sb.Append(type.ToString());
            switch (type)
            {
                case TypeDaliSequenceStepType.Start:
                    sb.Append(", Nr=");
                    sb.Append(param_0);
                    sb.Append(", Priority=");
                    sb.Append(param_1);
                    break;
                case TypeDaliSequenceStepType.Data:
                    switch(param_0)
                    {
                        case 0x30:      //16Bit Standard
                            sb.Append(", ");
                            sb.Append(param_1.ToString("X2"));
                            sb.Append("+");
                            sb.Append(param_2.ToString("X2"));
                            break;
                        case 0x38:      //24Bit Standard
                            sb.Append(", ");
                            sb.Append(param_1.ToString("X2"));
                            sb.Append("+");
                            sb.Append(param_2.ToString("X2"));
                            sb.Append("+");
                            sb.Append(param_3.ToString("X2"));
                            break;
                        case 0x11:      //16Bit herstellerspezifisch
                            sb.Append(", ");
                            sb.Append(param_1.ToString("X2"));
                            sb.Append("+");
                            sb.Append(param_2.ToString("X2"));
                            sb.Append("+");
                            sb.Append(param_3.ToString());
                            break;
                        default:
                            sb.Append(", ?");
                            break;
                    }
                    break;
                case TypeDaliSequenceStepType.StartDataBlock:
                    sb.Append(", Nr = ");
                    sb.Append(param_0);
                    sb.Append(", Priorität = ");
                    // The low four bits of param_1 hold the priority, and bit 0x80 of the same
                    // byte adds Send.
                    sb.Append(param_1 & 0x0F);
                    sb.Append(", Size = ");
                    sb.Append(param_2);
                    sb.Append(", Index = ");
                    sb.Append(param_3);
                    if ((param_1 & 0x80) != 0)
                    {
                        sb.Append(", Send");
                    }
                    break;
                case TypeDaliSequenceStepType.Data_Ack:
                    sb.Append(", Index=");
                    sb.Append(param_0);
                    break;
                case TypeDaliSequenceStepType.Finish:
                    sb.Append(", n=");
                    sb.Append(param_0);
                    sb.Append(", trials=");
                    sb.Append(param_1);
                    sb.Append(", bug=");
                    sb.Append(param_2);
                    break;
                case TypeDaliSequenceStepType.Cancel:
                    sb.Append(", n=");
                    sb.Append(param_0);
                    sb.Append(", error=");
                    sb.Append(param_1);
                    sb.Append(", bug=");
                    sb.Append(param_2);
                    break;
                // param_1 is the reply code; the value in param_2 is shown only for code 0x02.
                case TypeDaliSequenceStepType.Answer:
                    sb.Append(", Index=");
                    sb.Append(param_0);
                    switch (param_1)
                    {
                        case 0x02:
                            sb.Append(", ");
                            sb.Append(param_2.ToString("X2"));
                            break;
                        case 0x04:
                            sb.Append(", Error");
                            break;
                        case 0x03:
                            sb.Append(", Nothing");
                            break;
                        default:
                            sb.Append(", ?");
                            break;
                    }
                    break;
                // param_0 is the command count and param_1 the first index, as
                // DaliSequence.SetAnswer reads them.
                case TypeDaliSequenceStepType.AnswerBlock:
                    sb.Append(", Size = "); 
                    sb.Append(param_0.ToString());
                    sb.Append(", Index = ");
                    sb.Append(param_1.ToString());
                    break;

                case TypeDaliSequenceStepType.Send:
                    break;
                case TypeDaliSequenceStepType.Abort:
                    break;
                case TypeDaliSequenceStepType.AbortOk:
                    break;

                default:
                    break;
            }
            return sb.ToString();
        }

		/// <summary>
		/// Mehrere KomandoSchritte werden in einem Block übertragen
		/// </summary>
		/// <param name="index"></param>
		/// <param name="step"></param>
		/// <returns></returns>
		public bool AddBlockStep(byte index, DaliSequenceStep step)
		{
			// Only Data steps can be packed; anything else returns false and leaves the block
			// unchanged.
			if (step == null)
			{
				return false;
			}
			if (step.type != TypeDaliSequenceStepType.Data)
			{
				return false;
			}

			// The first packed step fixes the starting command index in param_3; param_2 counts
			// the packed steps.
			if (this.param_data == null)
			{
				this.param_data = new byte[76];
				this.param_3 = index;
			}
			else
			{
				// Each later step must carry the next index: after steps 2 and 3 (param_3 = 2,
				// param_2 = 2), only index 4 is accepted.
				if ((this.param_3 + this.param_2) != index)
				{
					return false;
				}
			}

			// At four bytes per step, 76 bytes hold 19 steps: the 19th writes bytes 72 to 75, and
			// a 20th would need byte 79, so it is refused.
			if (this.param_2 * 4 + 3 >= this.param_data.Length)
			{
				return false;
			}
			// Stores the step's format code and its three command bytes in order.
			this.param_data[this.param_2 * 4 + 0] = step.param_0;
			this.param_data[this.param_2 * 4 + 1] = step.param_1;
			this.param_data[this.param_2 * 4 + 2] = step.param_2;
			this.param_data[this.param_2 * 4 + 3] = step.param_3;
			this.param_2++;
			return true;
		}

        public void FromUsbBinary(byte[] data, byte offset)
        {
			byte i = 0;
            try
            {
                // If reading the type byte throws, the step is marked Cancel.
                this.type = (TypeDaliSequenceStepType)data[0 + offset];
            }
            catch
            {
                this.type = TypeDaliSequenceStepType.Cancel;
            }
            // Header layout: type, port, then param_0 to param_3, at offsets 0 to 5 from offset.
            this.port = data[1 + offset];
            this.param_0 = data[2 + offset];
            this.param_1 = data[3 + offset];
            this.param_2 = data[4 + offset];
            this.param_3 = data[5 + offset];
            switch(this.type)
            {
                case TypeDaliSequenceStepType.AnswerBlock:
					// Only AnswerBlock frames carry data after the header. Copying stops at 76
					// bytes or at the end of data, so a short frame leaves the remaining bytes 0.
					this.param_data = new byte[76];
					while(i<this.param_data.Length)
					{
						if ((6 + offset + i) < data.Length)
						{
							this.param_data[i] = data[6 + offset + i];
						}
						else
						{
							break;
						}
						i++;
					}
					break;

            }
        }
      
        public bool ToBinary(byte[] data, byte offset)
        {
            if (data == null)
            {
                return false;
            }
            // Needs room for at least the six header bytes after offset.
            if (data.Length < 6+offset)
            {
                return false;
            }
            data[0+offset] = (byte)this.type;
            data[1+offset] = this.port;
            data[2+offset] = this.param_0;
            data[3+offset] = this.param_1;
            data[4+offset] = this.param_2;
            data[5+offset] = this.param_3;
            if(this.param_data != null)
            {
                // Copies param_data into the space after the header, up to whichever is shorter;
                // any remaining bytes of data keep their old values.
                for(int i=0; i<(data.Length-6 - offset); i++)
                {
                    if (i < this.param_data.Length)
                    {
                        data[6+offset+i] = this.param_data[i];
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return true;
        }

    }
}
