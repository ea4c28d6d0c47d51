namespace DaliCommunication
{
	using System;
	using Common;
	using DaliCommunication.Adapter;

	/// <summary>
	/// Class for saving data to the EEPROM of the DALI masters.<br/>
	/// First, the memory can be written, and then the memory can be read and compared.
	/// </summary>
	public class Disk
	{
		#region Konstanten
            /// <summary>
            /// DES---------------------
            /// Offset of the header
            /// </summary>
            private const byte locConHeaderOffset = 8;

            #endregion Konstanten

        #region Variablen
            /// <summary>
            /// DES---------------------
            /// DLL master adapter via whether the memory are written and read.
            /// </summary>
            private Adapter_Base adapter;
            /// <summary>
            /// DES---------------------
            /// Progressbar for display running transmissions
            /// </summary>
            private Progress progress;
            /// <summary>
            /// DES---------------------
            /// Sequence transmission adapter communication. Description of the communication look at the class Disk.
            /// </summary>
            private TypeMode mode;
            /// <summary>
            /// DES---------------------
            /// Reserved memory for the data, which would lead into the disk.<br/>
            /// If you read from the GTIN, then the memory must be read first reserved by Size.<br/>
            /// If you write the memory for the data must be first loaded, from which can then be deduced Size and written.
            /// </summary>
            public byte[] data = null;
            public byte[] Data
            {
                get
                {
                    return data;
                }
            }
            /// <summary>
            /// DES---------------------
            /// communication variables
            /// </summary>
            private DlgDiskResult dlgDiskResult = null;
            /// <summary>
            /// DES---------------------
            /// communication variables
            /// </summary>
            public CancelProgressEventHandler dlgCancelProgressEventHandler = null;
            /// <summary>
            /// DES---------------------
            /// communication variables
            /// </summary>
            private bool flagCancel = false;
            /// <summary>
            /// DES---------------------
            /// communication variables
            /// </summary>
            private int actualAdressOffset = 0;
            /// <summary>
            /// DES---------------------
            /// Multiple size of the variable <see cref="Data">Data</see><br/>
            /// Before each reading and writing the variable has to be <see cref="Data">Data</see> reserve <see cref="data">data</see>.<br/>
            /// Thereby, the variable Size to the length of the variable <see cref="Data">Data</see> is set. This variables refers to only one block of memory.
            /// </summary>
            private uint size = 0;
            public uint Size
            {
                get
                {
                    return this.size;
                }
                set
                {
                    if (this.size != value)
                    {
                        this.data = null;
                        this.size = value;
                        if (this.size != 0)
                        {
                            this.data = new byte[this.size];
                        }
                    }
                }
            }
            /// <summary>
            /// DES---------------------
            /// Starting address from which is written or read from memory.
            /// </summary>
            private uint address = 0;
            public uint Address
            {
                get
                {
                    return address;
                }
                set
                {
                    address = value;
                }
            }
            /// <summary>
            /// DES---------------------
            /// Stores the maximum number of addresses of memory within the adapter of the GTIN
            /// </summary>
            private uint diskSize = 0;
            public uint DiskSize
            {
                get
                {
                    return diskSize;
                }
            }
            #endregion Variablen

		/// <summary>
		/// DES---------------------
		/// enumeration for the transmission sequence of communication with the dll master boxes
		/// </summary>
		private enum TypeMode
		{
            /// <summary>
            /// DES---------------------
            /// no transfer waiting
            /// </summary>
            Nothing = 0,                    // ->  Transfer awaiting
			Write,                          // ->  Writing to the disk
            Read,                           // ->  Reading the disk
			UpdateSize,						// -> Updating the disk size
		} // private enum TypeMode	
		
		
		/// <summary>
		/// DES---------------------
		/// Transmission to the memory is completed, the Progressbar is closed
		/// </summary>
		/// <param name="ok">Transmission</param>
		/// <param name="error">successful error type causing</param>
		private void Finished(bool ok, TypeDiskError error)
		{
			// Cancel progress
			this.actualAdressOffset = 0;
			this.mode = TypeMode.Nothing;
			if (this.progress != null)
			{
				this.progress.SetStepFinished(0);
				this.progress.OnCancelProgress -= this.dlgCancelProgressEventHandler;
			}
			if (this.dlgDiskResult != null) this.dlgDiskResult(ok, error);
		} // private void Finished(bool ok)



        #region Routine cancel transmissions...
            /// <summary>
            /// DES---------------------
            /// cancel transmission
            /// </summary>
            public void CancelProgress(bool inAnyCase)
            {
                this.flagCancel = true;
            } // public void CancelProgress(bool inAnyCase)

        #endregion Routinen fuer das Canceln von Uebertragungen


        #region Routine write data ...
		
            /// <summary>
            /// DES---------------------
            /// Write the memory within the master box>br/>
            /// Before reading the adapter connection must is given. The variable data must complete be with data loaded (must be one valid GTIN available, so here with zero data. <br />
            /// The transmission must be carried out completely within a service-base.
            /// </summary>
            /// <param name="adapter">The adapter via which the data of the Disk to be written.</param>
            /// <param name="progress">possibly there's a ProgressBar, shows the transmission</param>
            public bool Write(Adapter_Base adapter, Progress progress, DlgDiskResult dlgDiskResult)
			{
				if (this.mode != TypeMode.Nothing) return false;
				if (adapter == null) return false;
				if ((this.data == null) || (this.data.Length == 0)) return false;
				if (progress != null)
				{
					if (!progress.IsFree()) return false;
					this.progress = progress;
					int pStepsize = this.data.Length / (adapter.PackageSize - locConHeaderOffset);
					if (pStepsize * (adapter.PackageSize - locConHeaderOffset) < this.data.Length) pStepsize++;
					this.progress.SetStepCount(0, (uint)(pStepsize));
					this.progress.SetStep(0, 0);
					if (this.dlgCancelProgressEventHandler == null)
					{
						this.dlgCancelProgressEventHandler = new CancelProgressEventHandler(this.CancelProgress);
					}
					this.progress.OnCancelProgress += this.dlgCancelProgressEventHandler;
				} //if
				this.mode = TypeMode.Write;
				this.actualAdressOffset = 0;
				this.flagCancel = false;
 				this.adapter = adapter;
				this.dlgDiskResult = dlgDiskResult;
				return this.WriteStep();
			} // public bool Write(Adapter_Base adapter, Progress progress)
		
			/// <summary>
			/// DES---------------------
			/// Step 1.<br/>
			/// Makes the write instructions and sent to the adapter.
			/// </summary>
			private bool WriteStep()
			{
				byte[] pPackage = new byte[this.adapter.PackageSize - 1];
				if (this.mode != TypeMode.Write) return true;
				int pCount;
				if (this.data.Length - this.actualAdressOffset > this.adapter.PackageSize - locConHeaderOffset) pCount = this.adapter.PackageSize - locConHeaderOffset; else pCount = this.data.Length - this.actualAdressOffset;
				if (pCount <= 0)
				{
					this.Finished(true, TypeDiskError.NoError);
					return true;
				} // if
				pPackage[0] = 0;
				Binary.SetUInt32(pPackage, 1, (uint)(this.actualAdressOffset + this.address));
				Binary.SetUInt16(pPackage, 5, (ushort)pCount);
				for (ushort i = 0; i < pCount; i++) pPackage[7 + i] = this.data[this.actualAdressOffset + i];
				if (this.progress != null) this.progress.SetStepNext(0);
				return this.adapter.DiskSend(pPackage, new DlgSetDiskData(this.WriteDiskResult), null);
			} // private bool WriteStep()

		
			/// <summary>
			/// DES---------------------
			/// Step 2, is called from the adapter.<br/>
			/// Checks the result of the write command, and write the next block, or terminates the transmission.
			/// </summary>
			/// <param name="package">The returned DALI DEVICE TYPE 64 package</param>
			public void WriteDiskResult(byte[] package, object parTag)
			{
				if (this.flagCancel)
				{
					this.Finished(false, TypeDiskError.WriteCancel);
					this.flagCancel = false;
					return;
				} // if
				if (package == null || package.Length < 7 || package[0] != 0)
				{
					this.Finished(false, TypeDiskError.WriteWrongAnswer);
					return;
				}
				uint pAdress = package[1];
				pAdress |= (uint)(package[2]) << 8;
				pAdress |= (uint)(package[3]) << 16;
				pAdress |= (uint)(package[4]) << 24;
				pAdress -= this.address;
				ushort pCount = package[5];
				pCount |= (ushort)(package[6] << 8);
				for (int i = 0; i < pCount; i++)
				{
					if (i + pAdress >= this.data.Length || i + 7 >= package.Length) { this.Finished(false, TypeDiskError.WriteWrongAnswer); return; }
					if (this.data[i + pAdress] != package[i + 7]) { this.Finished(false, TypeDiskError.WriteWrongAnswer); return; }
				} // for
				this.actualAdressOffset += pCount;
				if (!this.WriteStep()) this.Finished(false, TypeDiskError.WriteWrongAnswer);
			} // public void WriteDiskResult(byte[] package)

        #endregion



        #region Routine read data...

            /// <summary>
            /// DES---------------------
            /// Reads the memory within the master box.<br/>
            /// Before reading the adapter connection must is given. The variable data must complete be with data loaded (must be one valid GTIN available, so here with zero data. <br />
            /// The transmission must be carried out completely within a service-base.
            /// </summary>
            /// <param name="adapter">Which adapter should be used to communicate.</param>
            /// <param name="progress">Which progress should be used to show the running progress of the communication</param>
            public bool Read(Adapter_Base adapter, Progress progress, DlgDiskResult dlgDiskResult)
            {
                if (this.mode != TypeMode.Nothing) return false;
                if (adapter == null) return false;
                if ((this.data == null) || (this.data.Length == 0)) return false;
                if (progress != null)
                {
                    if (!progress.IsFree()) return false;
                    this.progress = progress;
                    int pStepsize = this.data.Length / (adapter.PackageSize - locConHeaderOffset);
                    if (pStepsize * (adapter.PackageSize - locConHeaderOffset) < this.data.Length) pStepsize++;
                    this.progress.SetStepCount(0, (uint)(pStepsize));
                    this.progress.SetStep(0, 0);
                    if (this.dlgCancelProgressEventHandler == null)
                    {
                        this.dlgCancelProgressEventHandler = new CancelProgressEventHandler(this.CancelProgress);
                    }
                    this.progress.OnCancelProgress += this.dlgCancelProgressEventHandler;
                }
                this.mode = TypeMode.Read;
                this.actualAdressOffset = 0;
                this.flagCancel = false;
                this.adapter = adapter;
                this.dlgDiskResult = dlgDiskResult;
                return this.ReadStep();
            } // public bool Read(Adapter_Base adapter, Progress progress)

            /// <summary>
            /// DES---------------------
            /// Step 1.<br/>
            /// Making the command for transmission message.
            /// </summary>
            private bool ReadStep()
            {
                byte[] pPackage = new byte[this.adapter.PackageSize - 1];
                if (this.mode != TypeMode.Read) return true;
                int pCount;
                if (this.data.Length - this.actualAdressOffset > this.adapter.PackageSize - locConHeaderOffset) pCount = this.adapter.PackageSize - locConHeaderOffset;
                else pCount = this.data.Length - this.actualAdressOffset;
                if (pCount <= 0)
                {
                    this.Finished(true, TypeDiskError.NoError);
                    return true;
                } // if
                pPackage[0] = 1;
                Binary.SetUInt32(pPackage, 1, (uint)(this.actualAdressOffset + this.address));
                Binary.SetUInt16(pPackage, 5, (ushort)pCount);
                if (this.progress != null) this.progress.SetStepNext(0);
                return this.adapter.DiskSend(pPackage, new DlgSetDiskData(this.ReadDiskResult), null);
            } // private bool ReadStep()

		
			/// <summary>
			/// DES---------------------
			/// Step 2<br/>
			/// Checks the result of the read command. Until the read transmission is completed, loops the Read command.
			/// </summary>
			/// <param name="package">The returned DALI DEVICE TYPE 64 package</param>
			public void ReadDiskResult(byte[] package, object parTag)
			{
				if (this.flagCancel)
				{
					this.Finished(false, TypeDiskError.ReadCancel);
					this.flagCancel = false;
					return;
				}
				if (package == null || package.Length < 7 || package[0] != 0)
				{
					this.Finished(false, TypeDiskError.ReadWrongAnswer);
					return;
				}
				uint pAdress = package[1];
				pAdress |= (uint)(package[2]) << 8;
				pAdress |= (uint)(package[3]) << 16;
				pAdress |= (uint)(package[4]) << 24;
				pAdress -= this.address;
				ushort pCount = package[5];
				pCount |= (ushort)(package[6] << 8);
				for (int i = 0; i < pCount; i++)
				{
					if (i + pAdress >= this.data.Length || i + 7 >= package.Length) { this.Finished(false, TypeDiskError.ReadWrongAnswer); return; }
					this.data[i + pAdress] = package[i + 7];
				} // for
				this.actualAdressOffset += pCount;
				if (!this.ReadStep()) this.Finished(false, TypeDiskError.ReadWrongAnswer);
			} // public void ReadDiskResult(byte[] package)

        #endregion


        #region Routine for updating the size of the memory at the Adapter...

            /// <summary>
            /// DES---------------------
            /// Updated the size of the memory within the adapter.<br/>
            /// Before reading the adapter connection must is given. The variable data must complete be with data loaded (must be one valid GTIN available, so here with zero data. <br />
            /// The transmission must be carried out completely within a service-base.
            /// </summary>
            /// <param name="adapter">Which adapter should be used to communicate.</param>
            public bool UpdataDiskSize(Adapter_Base adapter, DlgDiskResult dlgDiskResult)
            {
                if (this.mode != TypeMode.Nothing) return false;
                if (adapter == null) return false;
                this.mode = TypeMode.UpdateSize;
                this.adapter = adapter;
                this.dlgDiskResult = dlgDiskResult;
                byte[] pPackage = new byte[this.adapter.PackageSize - 1];
                pPackage[0] = 4;
                return this.adapter.DiskSend(pPackage, new DlgSetDiskData(this.ReadDiskSize), null);
            } // public bool UpdataDiskSize(Adapter_Base adapter)

            /// <summary>
            /// DES---------------------
            /// reads the memory size within adapter
            /// </summary>
            public void ReadDiskSize(byte[] package, object parTag)
            {
                this.mode = TypeMode.Nothing;
                if (package == null || package.Length < 5 || package[0] != 3)
                {
                    this.Finished(false, TypeDiskError.SizeWrongAnswer);
                    return;
                }
                this.diskSize = Binary.GetUInt32(package, 1);
                this.Finished(true, TypeDiskError.NoError);
            } // public void ReadDiskSize(byte[] package)

        #endregion

    } // public class Disk
}
