using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Controls
{
   /// <summary>
   /// Text box for a double that is kept between MinWert and MaxWert and rounded to Stellen digits
   /// after the decimal point.
   /// </summary>
   public class DecDoubleControl : UserControl
   {
      private System.Windows.Forms.TextBox textBox;
      //to prevent the entering of non-numeric characters
      bool nonNumberEntered = false;
      //don't do sth if no event is wanted
      bool noEvent = false;
      //number of digits behind the decimal point
      int stellen = 3;
      //the wert of the control cannot be less than 
      //minWert or bigger than maxWert
      //wert is the intern wert of the control
      double defaultWert = 0;
      double minWert = 0;
      double maxWert = 1;
      double wert = 0;
      event EnterEventHandler onKeyEnter;
      DoubleChangeEventHandler change = null;
      bool flagIsClear = false;
      private System.ComponentModel.IContainer components = null;

      public DecDoubleControl()
      {
         InitializeComponent();
      }

      public int Stellen
      {
         get
         {
            return stellen;
         }
         set
         {
            //if value doesn't fit do nothing              
            if ((value < 0) || (value > 6))
               return;

            // Example: wert 1.23456 with Stellen 2 becomes 1.23, and the redraw raises Change.
            stellen = value;
            //change Stellen of wert because Stellen was changed
            wert = Math.Round(wert, stellen);
            UpdateText();
         }
      }
      public double DefaultWert
      {
         get
         {
            return defaultWert;
         }
         //if Wert of the Widget has to be the default Wert
         //Wert must be assigned the value DefaultWert
         //e.g. Wert is 3 and the width'sWert has to be DefaultWert (1)
         //Wert = DefaultWert
         //assures that Wert (wert) and the displayed value are the same
         set
         {
            // Clamped against the range at the time of assignment. Later MinWert or MaxWert
            // changes leave it as is.
            defaultWert = value < minWert ? minWert : value > maxWert ? maxWert : value;
         }
      }
      public double MinWert
      {
         get
         {
            return minWert;
         }
         set
         {
            minWert = value;
            // Raising MinWert above MaxWert drags MaxWert up to it. Going through Wert clamps,
            // rounds and raises Change.
            if (maxWert < minWert) maxWert = minWert;
            //if new MinWert > Wert => Wert = MinWert
            if (wert < minWert) Wert = minWert;
         }
      }
      public double MaxWert
      {
         get
         {
            return maxWert;
         }
         set
         {
            maxWert = value;
            if (minWert > maxWert) minWert = maxWert;
            //if new MaxWert < Wert => Wert = MaxWert          
            if (wert > maxWert) Wert = maxWert;
         }
      }
      public double Wert
      {
         get
         {
            // After Clear the first read replaces wert with defaultWert and redraws, so this
            // getter can raise Change.
            if (flagIsClear == true)
            {
               flagIsClear = false;
               wert = defaultWert;
               UpdateText();
            }
            return wert;
         }
         set
         {
            //must wert be cut off
            wert = value < minWert ? minWert : value > maxWert ? maxWert : value;
            //must wert has correct digits behind decimal point (Stellen)
            wert = Math.Round(wert, stellen);
            // Clamping happens before rounding. With range 0 to 1 and Stellen 3, 1.23456 becomes 1
            // and 0.12345 becomes 0.123.
            flagIsClear = false;
            // displayed value and actual value of wert must equal
            UpdateText();
         }
      }
      public double WertNoEvent
      {
         get
         {
            return Wert;
         }
         //fire no event
         set
         {
            wert = value < minWert ? minWert : value > maxWert ? maxWert : value;
            wert = Math.Round(wert, stellen);
            flagIsClear = false;
            // Makes textBox_TextChanged skip its Change call for the next text update. UpdateText
            // and its thread marshalling are bypassed as well.
            noEvent = true;
            textBox.Text = wert.ToString();
         }
      }
      public DoubleChangeEventHandler Change
      {
         get
         {
            return change;
         }
         set
         {
            change = value;
         }
      }

      public event EnterEventHandler OnKeyEnter
      {
         add
         {
            onKeyEnter += value;
         }
         remove
         {
            onKeyEnter -= value;
         }
      }

      public void Clear()
      {
         // Emptying the text reaches textBox_TextChanged, which reports 0 to Change. wert stays 0
         // until Wert is read.
         textBox.Text = string.Empty;
         flagIsClear = true;
         wert = 0;
      }
      //only numbers, separators, minus, Return or Back can be entered
      private void text_Dec_KeyDown(object sender, KeyEventArgs e)
      {
         nonNumberEntered = false;
         // After parsing, Return also falls through to the last branch, so its KeyPress is
         // swallowed.
         if (e.KeyCode == Keys.Return)
         {
            // must wert be formatted?
            ParseText();
            if (onKeyEnter != null) onKeyEnter(this);
         }
         if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
         {
            // minus allowed only if minWert is smaller than 0
            if (minWert >= 0) nonNumberEntered = true;
            return;
         }
         else if (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Oemcomma)
         {
            // Only the key matching the decimal separator of the culture double.Parse will use passes.
            string sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (sep != (e.KeyCode == Keys.OemPeriod ? "." : ",")) nonNumberEntered = true;
            return;
         }
         else if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
         {
            if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
            {
               if (e.KeyCode != Keys.Back) nonNumberEntered = true;
            }
         }
      }
      /// <summary>
      /// KeyDown runs before KeyPress for the same key, so the flag set there decides here.
      /// </summary>
      private void text_Dec_KeyPress(object sender, KeyPressEventArgs e)
      {
         // if a non numeric character was entered
         //nonNumberEntered == true
         if (nonNumberEntered)
         {
            // entering will be rejected
            // key pressed will not be processed
            e.Handled = true;
         }
         //if e.Handled == false key pressed
         //will be processed by  windows form control (control where key was pressed)
      }
      /// <summary>
      /// what happens on leave of the control
      /// </summary>
      private void TextBox_Leave(object sender, EventArgs e)
      {
         ParseText();
      }
      /// <summary>
      /// displayed value of the control will be parsed to double
      /// if it doesn't work default value defaultWert is assigned
      /// value of double will be cut off according to minWert, maxWert und Stellen
      /// </summary>
      private void ParseText()
      {
         try
         {
            // double.Parse follows the current culture. Any failure, including empty text, falls
            // back to defaultWert.
            double temp = double.Parse(textBox.Text);
            wert = temp < minWert ? minWert : temp > maxWert ? maxWert : temp;
            wert = Math.Round(wert, stellen);

         }
         catch
         {
            wert = defaultWert;
         }
         flagIsClear = false;
         textBox.Text = wert.ToString();
      }
      private delegate void TypeDlgUpdate();
      /// <summary>
      /// method on screen refresh visibile value and wert
      /// and fires change event
      /// </summary>
      private void UpdateText()
      {

         // Calls from another thread are marshalled to the UI thread with Invoke, which waits
         // until the update is done.
         if (textBox.InvokeRequired)
         {
            TypeDlgUpdate dlgUpdateText = new TypeDlgUpdate(DlgUpdate);
            this.Invoke(dlgUpdateText, new object[] { });
         }
         else
         {
            DlgUpdate();
         }
      }
      private void DlgUpdate()
      {
         // all that's displayed (Text/Wert?)
         textBox.Text = wert.ToString();
         //if event is defined it will be fired
         if (change != null) change(this, wert);
      }

      private void textBox_TextChanged(object sender, EventArgs e)
      {
         if (!noEvent)
         {
            double temp = 0;
            try
            {
               // Unparseable or empty text reports 0.
               temp = double.Parse(textBox.Text);
            }
            catch
            {
            }
            if (change != null)
            {
               change(this, temp);
            }
         }
         // Reset on every text change, so WertNoEvent silences only the next one.
         noEvent = false;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.textBox = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // textBox
         // 
         this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.textBox.BackColor = System.Drawing.Color.White;
         this.textBox.Location = new System.Drawing.Point(0, 0);
         this.textBox.Name = "textBox";
         this.textBox.Size = new System.Drawing.Size(52, 20);
         this.textBox.TabIndex = 1;
         this.textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.textBox.Leave += new System.EventHandler(this.TextBox_Leave);
         this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Dec_KeyPress);
         this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
         this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Dec_KeyDown);
         // 
         // DecDoubleControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.textBox);
         this.MaximumSize = new System.Drawing.Size(300, 20);
         this.MinimumSize = new System.Drawing.Size(20, 20);
         this.Name = "DecDoubleControl";
         this.Size = new System.Drawing.Size(52, 20);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
