/*
 * Drives a lamp's colour-temperature functions over DALI from a WinForms panel: each button
 * handler builds a DaliSequence of two-byte commands, addressed with the selector's HighByteEins,
 * and sends it through selector to daliPortContainer. A colour value travels as two bytes taken
 * from a ColorTempControl's Dtr1 and Dtr properties. It comes back as two replies, one fed to
 * SetReplayHigh and one to SetReplayLow of the same control. Commands specific to the device type
 * are each preceded by the pair 193, conDeviceType. Selector and DaliPortContainer must be
 * assigned before any button is used, because every handler reads selector without a check.
 */
using System;
using System.Windows.Forms;
using DaliCommunication;

namespace Common.Controls
{
	public partial class PhilipsColourControl : UserControl
	{
		/// <summary>
		/// Sent as the second byte after 193 in front of every device-type command in this class,
		/// so changing it retargets all of them at once.
		/// </summary>
		private const byte conDeviceType = 8;

		#region Properties
		/// <summary>
		/// Supplies the address byte (HighByteEins) for every command and performs every send; it
		/// stays null until set through Selector.
		/// </summary>
		private DaliCommunication.Controls.HighByteControl2 selector = null;
		public DaliCommunication.Controls.HighByteControl2 Selector
		{
			get { return this.selector; }
			set { this.selector = value; }
		}

		/// <summary>
		/// Handed to SendDaliSequence on every send; null until assigned.
		/// </summary>
		private DaliCommunication.DaliPortContainer daliPortContainer = null;
		public DaliCommunication.DaliPortContainer DaliPortContainer
		{
			get { return this.daliPortContainer; }
			set { this.daliPortContainer = value; }
		}

		/// <summary>
		/// Read only by DlgQuerySetScene, where it is added to 64 to form the repeated scene
		/// command.
		/// </summary>
		private byte storeSceneNumber = 0;
		#endregion

		#region Construction and Destruction
		/// <summary>
		/// Fills both scene combos with "0" to "15", the same range every scene handler clamps to,
		/// and calls Clear on the value controls after InitializeComponent has applied their
		/// designer settings.
		/// </summary>
		public PhilipsColourControl()
		{
			this.InitializeComponent();

			this.colorTempControl_Mired.Clear();
			this.colorTempControl_PhysMinMired.Clear();
			this.colorTempControl_MinMired.Clear();
			this.colorTempControl_PhysMaxMired.Clear();
			this.colorTempControl_MaxMired.Clear();

			// Add Combos
			for (int i = 0; i < 16; ++i)
			{
				this.combo_Scene.Items.Add(i.ToString());
				this.combo_Scene2.Items.Add(i.ToString());
			}

			this.colorTempControl_Scene.Clear();
			this.byteControl_SceneLevel.Clear();
			this.combo_Scene.Text = "0";
			this.combo_Scene2.Text = "0";
		}

		#endregion

		#region DaliSequenceResultHandler
		/// <summary>
		/// Completion callback for every sequence built here except the scene query. It takes no
		/// action on the result; DlgQuerySceneResult calls it first and then reads the replies
		/// itself.
		/// </summary>
		public void DaliSequenceResult(byte port, TypeSequenceResult result, DaliSequence sequence)
		{
		}
		#endregion

		#region UpdateInfo
		private void UpdateInfo(bool replyError)
		{
		}
		#endregion

		#region Events
		/// <summary>
		/// 231 carries no value of its own, so it relies on the two bytes loaded before it: Dtr1
		/// with 195 and Dtr with 163, both taken from colorTempControl_Mired.
		/// </summary>
		private void btn_StoreMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(195, this.colorTempControl_Mired.Dtr1);
			sequence.AddTwoByteCommand(163, this.colorTempControl_Mired.Dtr);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 231);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		/// <summary>
		/// Clears the display, then sends 248 under the device type. It then selects 2 with 163 and
		/// asks with 250 and 152. The reply to 250 goes to DlgQueryMired as the high byte, and the
		/// reply to 152 goes to DlgQueryMired_Dtr as the low byte.
		/// </summary>
		private void btn_QueryMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			this.colorTempControl_Mired.Clear();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 248);
			sequence.AddTwoByteCommand(163, 2);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 250, new DaliSequenceReplyEventHandler(this.DlgQueryMired));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 152, new DaliSequenceReplyEventHandler(this.DlgQueryMired_Dtr));
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		public void DlgQueryMired(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_Mired.SetReplayHigh(replyType, replyValue);
		}
		public void DlgQueryMired_Dtr(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_Mired.SetReplayLow(replyType, replyValue);
		}

		/// <summary>
		/// Sends one step command, 233 here and 232 in btn_TStepDown_Click, under the device type.
		/// No value bytes are loaded first, and both buttons start invisible.
		/// </summary>
		private void btn_TStepUp_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(193, conDeviceType);	// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 233);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}
		private void btn_TStepDown_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(193, conDeviceType);	// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 232);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		/// <summary>
		/// Loads the value as btn_StoreMired_Click does and adds 197 with a selector number. The
		/// four store handlers use 0 for MinMired, 1 for MaxMired, 2 for PhysMinMired and 3 for
		/// PhysMaxMired. The device-type pair and the doubled 242 follow.
		/// </summary>
		private void btn_StorePhysMinMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(195, this.colorTempControl_PhysMinMired.Dtr1);
			sequence.AddTwoByteCommand(163, this.colorTempControl_PhysMinMired.Dtr);
			sequence.AddTwoByteCommand(197, 2);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			// Philips AN 10044 Colour-Control, say it is necessary to send this twice!
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		/// <summary>
		/// The 163 byte picks which value 250 and 152 return. The four query handlers use 128 for
		/// MinMired, 129 for PhysMinMired, 130 for MaxMired and 131 for PhysMaxMired. Unlike
		/// btn_QueryMired_Click, no 248 is sent first.
		/// </summary>
		private void btn_QueryPhysMinMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			this.colorTempControl_PhysMinMired.Clear();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(163, 129);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 250, new DaliSequenceReplyEventHandler(this.DlgQueryPhysMinMired));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 152, new DaliSequenceReplyEventHandler(this.DlgQueryPhysMinMired_Dtr));
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		public void DlgQueryPhysMinMired(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_PhysMinMired.SetReplayHigh(replyType, replyValue);
		}
		public void DlgQueryPhysMinMired_Dtr(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_PhysMinMired.SetReplayLow(replyType, replyValue);
		}

		/// <summary>
		/// Mired is 1,000,000 divided by kelvin, so the lowest mired value is the highest colour
		/// temperature. That is why the buttons wired to the MinMired handlers read "Max T". For
		/// example, 400 mired is 2500 K, the starting pair set in the designer.
		/// </summary>
		private void btn_StoreMinMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(195, this.colorTempControl_MinMired.Dtr1);
			sequence.AddTwoByteCommand(163, this.colorTempControl_MinMired.Dtr);
			sequence.AddTwoByteCommand(197, 0);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			// Philips AN 10044 Colour-Control, say it is necessary to send this twice!
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		private void btn_QueryMinMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			this.colorTempControl_MinMired.Clear();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(163, 128);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 250, new DaliSequenceReplyEventHandler(this.DlgQueryMinMired));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 152, new DaliSequenceReplyEventHandler(this.DlgQueryMinMired_Dtr));
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		public void DlgQueryMinMired(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_MinMired.SetReplayHigh(replyType, replyValue);
		}
		public void DlgQueryMinMired_Dtr(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_MinMired.SetReplayLow(replyType, replyValue);
		}

		private void btn_StorePhysMaxMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(195, this.colorTempControl_PhysMaxMired.Dtr1);
			sequence.AddTwoByteCommand(163, this.colorTempControl_PhysMaxMired.Dtr);
			sequence.AddTwoByteCommand(197, 3);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			// Philips AN 10044 Colour-Control, say it is necessary to send this twice!
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		private void btn_QueryPhysMaxMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			this.colorTempControl_PhysMaxMired.Clear();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(163, 131);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 250, new DaliSequenceReplyEventHandler(this.DlgQueryPhysMaxMired));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 152, new DaliSequenceReplyEventHandler(this.DlgQueryPhysMaxMired_Dtr));
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		public void DlgQueryPhysMaxMired(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_PhysMaxMired.SetReplayHigh(replyType, replyValue);
		}
		public void DlgQueryPhysMaxMired_Dtr(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_PhysMaxMired.SetReplayLow(replyType, replyValue);
		}

		private void btn_StoreMaxMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(195, this.colorTempControl_MaxMired.Dtr1);
			sequence.AddTwoByteCommand(163, this.colorTempControl_MaxMired.Dtr);
			sequence.AddTwoByteCommand(197, 1);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			// Philips AN 10044 Colour-Control, say it is necessary to send this twice!
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 242);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		private void btn_QueryMaxMired_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			this.colorTempControl_MaxMired.Clear();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(163, 130);
			sequence.AddTwoByteCommand(193, conDeviceType, null);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 250, new DaliSequenceReplyEventHandler(this.DlgQueryMaxMired));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 152, new DaliSequenceReplyEventHandler(this.DlgQueryMaxMired_Dtr));
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		public void DlgQueryMaxMired(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_MaxMired.SetReplayHigh(replyType, replyValue);
		}
		public void DlgQueryMaxMired_Dtr(byte port, TypeReply replyType, byte replyValue, object tag)
		{
			this.colorTempControl_MaxMired.SetReplayLow(replyType, replyValue);
		}

		/// <summary>
		/// Reads the scene level and scene colour in one sequence. DlgQuerySceneResult reads its
		/// replies by command position, so commands here cannot be added, removed or reordered
		/// without updating those indices. For scene 3 the first command is 176 + 3 = 179.
		/// </summary>
		private void btn_Query_Scene_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			this.byteControl_SceneLevel.Clear();
			this.colorTempControl_Scene.Clear();

			byte sceneNr;
			// Any parse failure, such as empty text, "abc", "-1" or "300" (too large for byte),
			// falls to 0. Values 16 to 255 are clamped to 15. The result is written back so the
			// combo shows the scene actually used.
			try
			{
				sceneNr = byte.Parse(this.combo_Scene.Text);
				sceneNr = (sceneNr > 15) ? (byte)15 : sceneNr;
			}
			catch
			{
				sceneNr = 0;
			}
			this.combo_Scene.Text = sceneNr.ToString();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DlgQuerySceneResult));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, (byte)(176 + sceneNr));
			sequence.AddTwoByteCommand(163, 0xF0);
			sequence.AddTwoByteCommand(193, conDeviceType);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 250);
			sequence.AddTwoByteCommand(163, 0xE2);
			sequence.AddTwoByteCommand(193, conDeviceType);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 250);
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 152);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		/// <summary>
		/// Reply positions match the command order in btn_Query_Scene_Click: 0 is the reply to the
		/// scene command, 3 the 250 reply after 163 0xF0, 6 the 250 reply after 163 0xE2, and 7 the
		/// 152 reply that gives the low byte.
		/// </summary>
		public void DlgQuerySceneResult(byte port, TypeSequenceResult result, DaliSequence sequence)
		{
			this.DaliSequenceResult(port, result, sequence);
			// Only a successful sequence updates the controls; on any other result they stay as
			// the button handler cleared them.
			if (result == TypeSequenceResult.Ok)
			{
				this.byteControl_SceneLevel.SetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
				// If position 3 holds a value, 1 loads the colour from positions 6 and 7, anything
				// above 4 sets Mired to 65535, and 0, 2, 3 or 4 clear the display. Any other reply
				// type at position 3 marks the colour invalid.
				if (sequence.GetReplyType(3) == TypeReply.Value)
				{
					if (sequence.GetReplyValue(3) == 1)
					{
						this.colorTempControl_Scene.SetReplayHigh(sequence.GetReplyType(6), sequence.GetReplyValue(6));
						this.colorTempControl_Scene.SetReplayLow(sequence.GetReplyType(7), sequence.GetReplyValue(7));
					}
					else if (sequence.GetReplyValue(3) > 4)
					{
						this.colorTempControl_Scene.Mired = 65535;
					}
					else
					{
						this.colorTempControl_Scene.Clear();
					}
				}
				else
				{
					this.colorTempControl_Scene.Invalid();
				}
			}
		}

		/// <summary>
		/// Loads the colour as btn_StoreMired_Click does, then loads the level from
		/// byteControl_SceneLevel and sends 64 + scene twice. The note on the tab says colour is
		/// kept only together with a level, so both are sent for every scene. For scene 5 the
		/// repeated command is 69.
		/// </summary>
		private void btn_Set_Scene_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			byte sceneNr;

			// Same parsing and clamping as in btn_Query_Scene_Click, with the same fallback to 0.
			try
			{
				sceneNr = byte.Parse(this.combo_Scene.Text);
				sceneNr = (sceneNr > 15) ? (byte)15 : sceneNr;
			}
			catch
			{
				sceneNr = 0;
			}
			this.combo_Scene.Text = sceneNr.ToString();

			// store colour first
			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(195, this.colorTempControl_Scene.Dtr1);
			sequence.AddTwoByteCommand(163, this.colorTempControl_Scene.Dtr);
			sequence.AddTwoByteCommand(193, conDeviceType);		// device type
			sequence.AddTwoByteCommand(this.selector.HighByteEins, 231);	// Colourtemp
			sequence.AddTwoByteCommand(163, this.byteControl_SceneLevel.Wert);
			sequence.AddTwoByteCommand(this.selector.HighByteEins, (byte)(64 + sceneNr));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, (byte)(64 + sceneNr));
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		/// <summary>
		/// Sends only 16 + scene, from 16 for scene 0 to 31 for scene 15, with no device-type pair
		/// and no value bytes.
		/// </summary>
		private void btn_RecallScene_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			byte sceneNr;

			try
			{
				sceneNr = byte.Parse(this.combo_Scene.Text);
				sceneNr = (sceneNr > 15) ? (byte)15 : sceneNr;
			}
			catch
			{
				sceneNr = 0;
			}
			this.combo_Scene.Text = sceneNr.ToString();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, (byte)(16 + sceneNr), null);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		/// <summary>
		/// Works like btn_RecallScene_Click but reads combo_Scene2, whose button starts invisible.
		/// </summary>
		private void btn_RecallScene2_Click(object sender, EventArgs e)
		{
			this.UpdateInfo(false);

			byte sceneNr;

			try
			{
				sceneNr = byte.Parse(this.combo_Scene2.Text);
				sceneNr = (sceneNr > 15) ? (byte)15 : sceneNr;
			}
			catch
			{
				sceneNr = 0;
			}
			this.combo_Scene2.Text = sceneNr.ToString();

			DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
			sequence.AddTwoByteCommand(this.selector.HighByteEins, (byte)(16 + sceneNr), null);
			this.selector.SendDaliSequence(this.daliPortContainer, sequence);
		}

		/// <summary>
		/// Acts only when the first reply of the incoming sequence is a value. That byte becomes
		/// the level stored with the colour from colorTempControl_Scene, sent with the same command
		/// order as btn_Set_Scene_Click but under 64 + storeSceneNumber.
		/// </summary>
		public void DlgQuerySetScene(byte port, TypeSequenceResult result, DaliSequence paramSequence)
		{
			this.DaliSequenceResult(port, result, paramSequence);
			if (paramSequence.GetReplyType(0) == TypeReply.Value)
			{
				DaliSequence sequence = new DaliSequence(new DaliSequenceResultEventHandler(this.DaliSequenceResult));
				sequence.AddTwoByteCommand(195, this.colorTempControl_Scene.Dtr1);
				sequence.AddTwoByteCommand(163, this.colorTempControl_Scene.Dtr);
				sequence.AddTwoByteCommand(193, conDeviceType);		// device type
				sequence.AddTwoByteCommand(this.selector.HighByteEins, 231);
				sequence.AddTwoByteCommand(163, paramSequence.GetReplyValue(0));
				sequence.AddTwoByteCommand(this.selector.HighByteEins, (byte)(64 + this.storeSceneNumber));
				sequence.AddTwoByteCommand(this.selector.HighByteEins, (byte)(64 + this.storeSceneNumber));
				this.selector.SendDaliSequence(this.daliPortContainer, sequence);
			}
		}
		#endregion

		/// <summary>
		/// Turns a fraction into two data bytes and keeps the fraction those bytes actually
		/// represent. Values above 1.0 are clamped to 1.0; nothing here clamps values below 0.
		/// </summary>
		private struct TypDtrResult
		{
			public byte dtr1;
			public byte dtr2;
			public double actualValue;

			public TypDtrResult(double value, bool flag16Bit)
			{
				if (value > 1.0)
					value = 1.0;
				// 16-bit case: 0.5 gives 65535 × 0.5 = 32767.5, which Math.Round rounds to the
				// even 32768 = 0x8000. That yields dtr1 = 0, dtr2 = 128 and actualValue ≈
				// 0.500008.
				if (flag16Bit)
				{
					int raw = (int)Math.Round(65535.0 * value, 0);
					this.dtr1 = (byte)(raw & 0xFF);
					this.dtr2 = (byte)((raw & 0xFF00) >> 8);
					this.actualValue = raw / 65535.0;
				}
				else
				{
					// 8-bit case: only dtr2 carries the value and dtr1 is 0. For 0.5, 127.5 rounds
					// to the even 128, so actualValue = 128 / 255 ≈ 0.502.
					this.dtr1 = 0;
					this.dtr2 = (byte)Math.Round(255.0 * value, 0);
					this.actualValue = this.dtr2 / 255.0;
				}
			}
		}
	}
}
