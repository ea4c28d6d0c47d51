using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Per-LED record for the grid. AddDataInvoke stores an instance in each Led's Tag, and later
    /// lookups, colour changes and grid events read the placement and appearance from it.
    /// </summary>
    public class GridControlData
    {
        /// <summary>
        /// Grid positions are 1-based once placed by AddData or AddData2, so -1 marks a record that
        /// has not been positioned. posY from AddData2 also includes a per-port row offset.
        /// </summary>
        public int posX = -1;
        public int posY = -1;
        public String title = "";
        public Object tag = null;
        public LedColorType colLed = new LedColorType(Color.Red);
        public Led.LedStyle style = Led.LedStyle.Circular;
        /// <summary>
        /// When non-null, ChangeStateInvoke applies this range to the LED instead of colLed.
        /// </summary>
        public ValueRange valueRange = null;
        
        public GridControlData()
        {

        }
        
        /// <summary>
        /// posX, posY and style are value copies, so changing them on the copy leaves the source
        /// untouched; tag and valueRange are shared references. colLed keeps this instance's own
        /// LedColorType and is updated through Set.
        /// </summary>
        public GridControlData(GridControlData gcd)
        {
            posX        = gcd.posX;
            posY        = gcd.posY;
            title       = gcd.title;
            tag         = gcd.tag;
            colLed.Set(gcd.colLed);
            style       = gcd.style;
            valueRange  = gcd.valueRange;
        }

        ~GridControlData()
        {

        }
    }

    /// <summary>
    /// Lays out Led child controls on a grid of points drawn as lines. It finds LEDs by the
    /// caller's tag stored in GridControlData.tag and raises GridEvent for hover, selection and
    /// drag-and-drop between LEDs. Changes that can come from other threads are marshalled to the
    /// UI thread with Invoke.
    /// </summary>
    public class GridControl : UserControl
    {
        bool showVerticalGridLines      = true;
        bool showHorizontalGridLines    = true;
        /// <summary>
        /// Pixel distance between grid lines, and the size of each LED that is added later. The
        /// GridSpacing setter keeps LedDiameter at gridSpacing - 6, but these two initial values
        /// are not tied by that rule.
        /// </summary>
        int gridSpacing                 = 28;
        int LedDiameter                 = 20;

        /// <summary>
        /// Snapshot of the LED where a drag began; GridControl_DragDrop overwrites its position
        /// with the drop target's before raising GridLedDragDropEnd.
        /// </summary>
        GridControlData dragStart = null;

        /// <summary>
        /// gridX and gridY are the number of LED columns and rows; blockX and blockY are how many
        /// cells form one block between dark separator lines.
        /// </summary>
        int gridX = 16;
        int gridY = 16;
        int blockX = 16;
        int blockY = 4;
        /// <summary>
        /// Counts of block separator lines, derived by SetGridEx. These defaults equal what
        /// SetGridEx computes for the default sizes (16 columns in one block → 2; 16 rows in blocks
        /// of 4 → 5).
        /// </summary>
        int bordersX = 2;
        int bordersY = 5;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Signatures used only to marshal the matching private methods onto the UI thread through
        /// Control.Invoke.
        /// </summary>
        public delegate void InfoInvokeHandlerIndex(int index);
        public delegate void InfoInvokeHandlerIndexBool(int index, bool enable);
        public delegate void InfoInvokeHandlerGcd(GridControlData gcd);
        public delegate void InfoInvokeHandlerLed(Led led, String parText);
        /// <summary>
        /// Handlers return a bool. It matters only for GridLedDragDropStart, where true lets the
        /// drag begin.
        /// </summary>
        public delegate bool GridEventHandler(GridControlData gcd, grdEvnt ge);
        public enum grdEvnt
        {
            GridLedMouseHover   = 0,
            GridLedSelected     = 1,
            GridLedDragDropStart= 2,
            GridLedDragDropEnd  = 3,
        };

        /// <summary>
        /// Combined handler list behind both event declarations; CallGridEvent invokes it directly.
        /// </summary>
        private GridEventHandler delegateGridEvent;

        private event GridEventHandler gridEvent
        {   add
            {
                delegateGridEvent = (GridEventHandler)Delegate.Combine(delegateGridEvent, value);
            }
            remove
            {
                delegateGridEvent = (GridEventHandler)Delegate.Remove(delegateGridEvent, value);
            }
        }

        /// <summary>
        /// Public face of the private gridEvent, so subscribing here adds to delegateGridEvent.
        /// </summary>
        public event GridEventHandler GridEvent
        {
            add 
            {
                gridEvent += value;
            }
            remove 
            {
                gridEvent -= value;
            }
        }

        public GridControl()
        {
            InitializeComponent();
        }

        

        /// <summary>
        /// Removes and disposes every Led child. Other child controls stay.
        /// </summary>
        public void Clear()
        {
            // Walks from the end so each removal shifts only indices already visited. Invoke runs
            // synchronously, so i still refers to the same control when RemoveControlInvoke runs.
            for (int i = this.Controls.Count-1; i >= 0; i--)
            {
                if (this.Controls[i].GetType() == typeof(Led))
                {
                    if(this.InvokeRequired)
                    {
                        InfoInvokeHandlerIndex d = new InfoInvokeHandlerIndex(RemoveControlInvoke);
                        this.Invoke(d, new Object[] {i});
                    }
                    else
                    {
                        RemoveControlInvoke(i);
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first LED, searching from the end, whose tag matches parTag. A null tag
        /// removes nothing.
        /// </summary>
        public void RemoveControl(Object parTag)
        {
            int i;
            GridControlData gcd = null;
            if (parTag != null)
            {
                for (i = this.Controls.Count - 1; i >= 0; i--)
                {
                    if (this.Controls[i].GetType() == typeof(Led) &&
                        this.Controls[i].Tag != null && this.Controls[i].Tag.GetType() == typeof(GridControlData))
                    {
                        gcd = (GridControlData)this.Controls[i].Tag;
                        if (CompareTag(gcd.tag, parTag))
                        {
                          if (this.InvokeRequired)
                            {
                                InfoInvokeHandlerIndex d = new InfoInvokeHandlerIndex(RemoveControlInvoke);
                                this.Invoke(d, new Object[] {i});
                            }
                            else
                            {
                                RemoveControlInvoke(i);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any exception, such as an index that is no longer valid, is swallowed, so a failed
        /// removal is silent.
        /// </summary>
        private void RemoveControlInvoke(int parIndex)
        {
            try
            {
                Control ctrl = this.Controls[parIndex];
                this.Controls.RemoveAt(parIndex);
                ctrl.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forward search; returns the first LED whose GridControlData.tag matches parTag, or null
        /// when parTag is null or nothing matches.
        /// </summary>
        public Control GetLedControl(Object parTag)
        {
            Control ctrl = null;
            int i;
            GridControlData gcd = null;
            if (parTag != null)
            {
                for (i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i].GetType() == typeof(Led) &&
                        this.Controls[i].Tag != null && this.Controls[i].Tag.GetType() == typeof(GridControlData))
                    {
                        gcd = (GridControlData)this.Controls[i].Tag;
                        if (CompareTag(gcd.tag, parTag))
                        {
                            ctrl = this.Controls[i];
                            break;
                        }
                    }
                }
            }
            return ctrl;
        }

        /// <summary>
        /// Pixel width of a given number of cells, e.g. 5 cells at spacing 28 → 140. Borders are
        /// not included, unlike the Width set in SetGrid.
        /// </summary>
        public int GetWidthForGrid(int parGridsX)
        {
            return parGridsX * gridSpacing;
        }

        public int GetHeightForGrid(int parGridsY)
        {
            return parGridsY * gridSpacing;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawBackgroundAndGrid(e.Graphics);
        }

        /// <summary>
        /// Draws every cell and border line. Each separator gets its own grid step, which is why
        /// borders are added to the cell counts.
        /// </summary>
        private void DrawBackgroundAndGrid(Graphics g)
        {
            SuspendLayout();


            Pen blackPen    = new Pen(Brushes.Black);
            Pen grayPen     = new Pen(Brushes.DarkGray);
            int p;
            bool drawBlack = false;

            // Draw vertical gridlines if true
            if (showVerticalGridLines)
            {
                // With the defaults (gridX 16, bordersX 2) p runs 0..17, giving 18 vertical lines
                // at x = 0, 28, …, 476.
                for (p = 0; p < gridX + bordersX; p++)
                {
                    drawBlack = false;
                    drawBlack |= (p == 0);
                    drawBlack |= (p == gridX + bordersX);

                    // Every (blockX+1)-th line is a block separator: with blockX 16 that is p = 0
                    // and p = 17, so 16 grey cell lines sit between two black ones.
                    if (p % (blockX + 1) == 0)
                    {
                        drawBlack = true;
                    }

                    // Lines run from the top down to the last horizontal line, at y = gridSpacing
                    // * (gridY + bordersY - 1), 560 with the defaults.
                    g.DrawLine(drawBlack ? blackPen : grayPen, gridSpacing * p, 0, gridSpacing * p, gridSpacing * (gridY + bordersY-1));
                }
            }

            // Draw horizontal gridlines if true
            if (showHorizontalGridLines)
            {
                for (p = 0; p < gridY + bordersY; p++)
                {
                    drawBlack = false;
                    drawBlack |= (p == 0);
                    drawBlack |= (p == gridY + bordersY);

                    if (p % (blockY + 1) == 0)
                    {
                        drawBlack = true;
                    }

                    g.DrawLine(drawBlack ? blackPen : grayPen, 0, gridSpacing * p, gridSpacing * (gridX + bordersX-1), gridSpacing * p);
                }
            }

            ResumeLayout();
        }

       

        /// <summary>
        /// Values below 1 are stored as 1. Borders are recomputed, but Width, Height and the size
        /// limits change only through SetGrid.
        /// </summary>
        public int GridSizeX
        {
            set
            {
                SetGridEx(value > 0 ? value : 1, this.gridY, blockX, blockY);
                this.Invalidate();
            }
            get
            {
                return gridX;
            }
        }

        public int GridSizeY
        {
            set
            {
                SetGridEx(this.gridX, value > 0 ? value : 1, this.blockX, this.blockY);
                this.Invalidate();
            }
            get
            {
                return gridY;
            }
        }

        public int GridSpacing
        {
            set
            {
                // Spacing is at least 10. The LED diameter follows it, e.g. 28 → 22. LEDs already
                // on the control keep their location and size; only LEDs added later use the new
                // values.
                gridSpacing = value > 9 ? value : 10;
                LedDiameter = gridSpacing - 6;

                this.Invalidate();
            }
            get
            {
                return gridSpacing;
            }
        }

        public int BlockSizeX
        {
            set
            {
                SetGridEx(gridX, gridY, value > 0 ? value : 1, this.blockY);
                this.Invalidate();
            }
            get
            {
                return blockX;
            }
        }

        public int BlockSizeY
        {
            set
            {
                SetGridEx(this.gridX, this.gridY, this.blockX, value > 0 ? value : 1);
                this.Invalidate();
            }
            get
            {
                return blockY;
            }
        }


        /// <summary>
        /// 0-based column of a row-major field index, e.g. index 18 with 16 columns → column 2;
        /// GetPosY gives row 18 / 16 = 1.
        /// </summary>
        public int GetPosX(int fieldIndex)
        {
            int posX = 0;
            posX = (fieldIndex % GridSizeX);
            return posX;
        }

        public int GetPosY(int fieldIndex)
        {
            int posY = 0;
            posY = (fieldIndex / GridSizeX);
            return posY;
        }

        /// <summary>
        /// Takes the 1-based positions used in GridControlData, so (3, 2) with 16 columns → 2 + 16
        /// = 18, the inverse of GetPosX/GetPosY plus one. The port offset added by AddData2 is not
        /// removed.
        /// </summary>
        public int GetFieldIndexFromPos(int parPosX, int parPosY)
        {
            int fieldIndex = 0;
            fieldIndex = parPosX - 1;
            fieldIndex += (parPosY - 1) * GridSizeX;
            return fieldIndex;
        }
        
        /// <summary>
        /// Stores sizes and derives separator counts: one leading line, one per full block, and one
        /// more for a partial block. Example: gridX 10, blockX 4 → 1 + 2 = 3, and remainder 2 adds
        /// one → 4. A block size of 0 would divide by zero; the property setters pass at least 1.
        /// </summary>
        private void SetGridEx(int parSizeX, int parSizeY, int parBlockX, int parBlockY)
        {
            gridX   = parSizeX;
            gridY   = parSizeY;
            blockX  = parBlockX;
            blockY  = parBlockY;

            bordersX = 1 + gridX / blockX;
            if (gridX % blockX != 0)
            {
                this.bordersX++;
            }
            bordersY = 1 + gridY / blockY;
            if (gridY % blockY != 0)
            {
                bordersY++;
            }
        }

        public void SetGrid(int parSizeX, int parSizeY, int parBlockX, int parBlockY)
        {
            SetGridEx(parSizeX, parSizeY, parBlockX, parBlockY);
            
            // The +1 keeps the last line, at gridSpacing * (cells + borders - 1), inside the
            // client area. Defaults give 17*28+1 = 477 by 20*28+1 = 561.
            Width       = (gridX + bordersX-1) * gridSpacing +1;
            Height      = (gridY + bordersY-1) * gridSpacing +1;

            // Equal minimum and maximum sizes lock the control to the grid's exact size until
            // SetGrid is called again.
            this.MaximumSize = new Size(this.Width, this.Height);
            this.MinimumSize = new Size(this.Width, this.Height);

            this.Invalidate();
        }

        private void GridControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gives every LED whose stored colour matches parColorOld the new colour and repaints it.
        /// checkRightColor is passed straight to isEqual; the Color overload passes false.
        /// </summary>
        public void ReplaceColor(LedColorType parColorOld, LedColorType parColorNew, bool checkRightColor)
        {
            GridControlData gcd;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i].GetType() == typeof(Led) &&
                    this.Controls[i].Tag != null && this.Controls[i].Tag.GetType() == typeof(GridControlData))
                {
                    gcd = (GridControlData)this.Controls[i].Tag;

                    if (gcd.colLed.isEqual(parColorOld, checkRightColor))
                    {
                        gcd.colLed.Set(parColorNew);
                        Led led = (Led)this.Controls[i];
                        if(led.InvokeRequired)
                        {
                            InfoInvokeHandlerIndex d = new InfoInvokeHandlerIndex(ChangeStateInvoke);
                            led.Invoke(d, new Object[] { i });
                        }
                        else
                        {
                            ChangeStateInvoke(i);
                        }
                    }
                }
            }
        }

        public void ReplaceColor(Color parColorOld, Color parColorNew)
        {
            LedColorType colOld = new LedColorType(parColorOld);
            LedColorType colNew = new LedColorType(parColorNew);

            ReplaceColor(colOld, colNew, false);
        }

        public void ChangeColor(Object parTag, Color parColor, Led.LedStyle parStyle)
        {
            LedColorType colNew = new LedColorType(parColor);
            ChangeColor(parTag, colNew, parStyle);
        }

        /// <summary>
        /// Stores colour and style in the LED's GridControlData and reapplies them.
        /// ChangeStateInvoke prefers valueRange when one is set, so on such an LED the new colour
        /// is stored but not shown.
        /// </summary>
        public void ChangeColor(Object parTag, LedColorType parColor, Led.LedStyle parStyle)
        {
            GridControlData gcd = null;
            int ledIndex = -1;
            if (GetLed(parTag, ref gcd, ref ledIndex))
            {
                Led led = (Led)this.Controls[ledIndex];

                gcd.colLed.Set(parColor);
                gcd.style = parStyle;

                if (led.InvokeRequired)
                {
                    InfoInvokeHandlerIndex d = new InfoInvokeHandlerIndex(ChangeStateInvoke);
                    led.Invoke(d, new Object[] { ledIndex });
                }
                else
                {
                    ChangeStateInvoke(ledIndex);
                }

            }
        }

        /// <summary>
        /// Setting a range makes ChangeStateInvoke apply it instead of colLed; passing null goes
        /// back to showing colLed.
        /// </summary>
        public void ChangeColor(Object parTag, ValueRange valueRange, Led.LedStyle parStyle)
        {
            GridControlData gcd = null;
            int ledIndex = -1;
            if (GetLed(parTag, ref gcd, ref ledIndex))
            {
                Led led = (Led)this.Controls[ledIndex];
                gcd.valueRange = valueRange;
                gcd.style = parStyle;

                if (led.InvokeRequired)
                {
                    InfoInvokeHandlerIndex d = new InfoInvokeHandlerIndex(ChangeStateInvoke);
                    led.Invoke(d, new Object[] { ledIndex });
                }
                else
                {
                    ChangeStateInvoke(ledIndex);
                }

            }
        }

        /// <summary>
        /// Finds the first LED whose tag matches parTag. It returns true with gcd and parIndex
        /// filled, or false with gcd null and parIndex -1.
        /// </summary>
        private bool GetLed(Object parTag, ref GridControlData gcd, ref int parIndex)
        {
            parIndex = -1;
            gcd = null;
            if (parTag != null)
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i].GetType() == typeof(Led) &&
                        this.Controls[i].Tag != null && this.Controls[i].Tag.GetType() == typeof(GridControlData))
                    {
                        gcd = (GridControlData)this.Controls[i].Tag;
                        if (CompareTag(gcd.tag, parTag))
                        {
                            parIndex = i;
                            break;
                        }
                        // Clearing gcd after each mismatch keeps the return value false when the
                        // loop ends without a match.
                        gcd = null;
                    }
                }
            }
            return (gcd != null);
        }

        /// <summary>
        /// Puts every blinking LED back to steady On. LEDs in other states are left alone.
        /// </summary>
        public void BlinkClear()
        {
            Led led;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i].GetType() == typeof(Led))
                {
                    led = (Led)this.Controls[i];

                    if (led.State == Led.LedState.Blink)
                    {
                        if (led.InvokeRequired)
                        {
                            InfoInvokeHandlerIndexBool d = new InfoInvokeHandlerIndexBool(ChangeBlinkInvoke);
                            led.Invoke(d, new Object[] { i, false });
                        }
                        else
                        {
                            ChangeBlinkInvoke(i, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two tags match only when both are non-null and parTag1.Equals(parTag2) returns true.
        /// Reference types without an Equals override therefore match by reference only.
        /// </summary>
        private bool CompareTag(Object parTag1, Object parTag2)
        {
            bool equal = false;
            if (parTag1 != null && parTag2 != null)
            {
                equal = true;
                if (parTag1.GetType() != parTag1.GetType())
                {
                    equal = false;
                }
                else
                {
                    equal = parTag1.Equals(parTag2);
                }
            }
            return equal;
        }

        /// <summary>
        /// Changes the text of the first LED whose tag matches parTag. An unknown tag does nothing.
        /// </summary>
        public void SetText(Object parTag , String parText)
        {
            GridControlData gcd = null;
            int ledIndex = -1;

            if (GetLed(parTag, ref gcd, ref ledIndex))
            {
                Led led = (Led)this.Controls[ledIndex];

                if (led.InvokeRequired)
                {
                    InfoInvokeHandlerLed d = new InfoInvokeHandlerLed(SetTextInvoke);
                    led.Invoke(d, new Object[] { led, parText });
                }
                else
                {
                    SetTextInvoke(led, parText);
                }
            }
        }

        private void SetTextInvoke(Led led, String parText)
        {
            try
            {
                led.LedTxt = parText;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts blinking only when the LED is not already blinking, so repeated calls cause no
        /// extra Invoke.
        /// </summary>
        public void BlinkEnable(Object parTag)
        {
            GridControlData gcd = null;
            int ledIndex = -1;

            if (GetLed(parTag, ref gcd, ref ledIndex))
            {
                Led led = (Led)this.Controls[ledIndex];

                if (led.State != Led.LedState.Blink)
                {
                    if (led.InvokeRequired)
                    {
                        InfoInvokeHandlerIndexBool d = new InfoInvokeHandlerIndexBool(ChangeBlinkInvoke);
                        led.Invoke(d, new Object[] { ledIndex, true });
                    }
                    else
                    {
                        ChangeBlinkInvoke(ledIndex, true);
                    }
                }

            }
        }

        /// <summary>
        /// Runs on the UI thread and looks the index up again, so it checks the range and control
        /// type before casting and skips the call if the collection changed.
        /// </summary>
        private void ChangeStateInvoke(int parIndex)
        {
            try
            {
                if (parIndex < this.Controls.Count &&
                    this.Controls[parIndex].GetType() == typeof(Led) &&
                    this.Controls[parIndex].Tag != null && this.Controls[parIndex].Tag.GetType() == typeof(GridControlData))
                {
                    GridControlData gcd;
                    Led led = (Led)this.Controls[parIndex];
                    gcd = (GridControlData)led.Tag;

                    led.Style = gcd.style;
                    // valueRange takes priority over colLed; the style is applied in both cases.
                    if (gcd.valueRange != null)
                    {
                        led.SetField(gcd.valueRange);
                    }
                    else
                    {
                        led.LedColor = gcd.colLed;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// true switches to Blink, false to On; the previous state is not restored.
        /// </summary>
        private void ChangeBlinkInvoke(int parIndex, bool parBlink)
        {
            try
            {
                if (parIndex < this.Controls.Count)
                {
                    Led led = this.Controls[parIndex] as Led;
                    if (led != null)
                    {
                        if (parBlink)
                        {
                            led.State = Led.LedState.Blink;
                        }
                        else
                        {
                            led.State = Led.LedState.On;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public bool AddData2(Color parColor, Led.LedStyle parStyle, Object parTag, int parPort, int parAddress, int parIndex)
        {
            LedColorType col = new LedColorType(parColor);
            return AddData2(col, parStyle, parTag, parPort, parAddress, parIndex);
        }

        /// <summary>
        /// Places an LED by row-major index, shifted down into the block for parPort. Example:
        /// gridX 16, blockY 4, parIndex 18, parPort 1 → column 2, row 1, giving posX 3 and posY
        /// 1+1+1*5 = 7, inside the second block. Always returns true.
        /// </summary>
        public bool AddData2(LedColorType parColor, Led.LedStyle parStyle, Object parTag, int parPort, int parAddress, int parIndex)
        {
            int posX    = 0;
            int posY    = 0;

            bool ret = false;
            GridControlData gcd = new GridControlData();
            
            gcd.colLed.Set(parColor);
            gcd.tag             = parTag;
            gcd.style           = parStyle;
            posX = parIndex % gridX;
            posY = parIndex / gridX;
            ret = true;


            if (ret)
            {
                gcd.posX = posX + 1;
                gcd.posY = posY + 1 + parPort * (blockY + 1);
                AddDataEx(gcd);
            }
            
            return true;
        }

        /// <summary>
        /// Places an LED at a 0-based cell, forced into range, then stores it 1-based. Always
        /// returns true.
        /// </summary>
        public bool AddData(LedColorType parColor, Led.LedStyle parStyle, String parTitle, Object parTag, int posX, int posY)
        {
            bool ret = false;
            GridControlData gcd = new GridControlData();
            gcd.colLed.Set(parColor);
            gcd.style       = parStyle;
            gcd.tag         = parTag;
            gcd.title       = parTitle;
            // Clamping to 0..gridX-1 and 0..gridY-1: posX -3 → 0 and 20 → 15 when gridX is 16,
            // stored as 1 and 16.
            posX            = posX < 0 ? 0 : posX;
            posY            = posY < 0 ? 0 : posY;
            posX            = posX >= gridX ? gridX-1 : posX;
            posY            = posY >= gridY ? gridY-1 : posY;

            ret = true;

            if (ret )
            {
                gcd.posX = posX + 1;
                gcd.posY = posY + 1;
                AddDataEx(gcd);
            }
            return true;
        }

        public bool AddData(Color parColor, Led.LedStyle parStyle, String parTitle, Object parTag, int posX, int posY)
        {
            LedColorType col = new LedColorType(parColor);
            return AddData(col, parStyle, parTitle, parTag, posX, posY);
        }

        /// <summary>
        /// Creating the Led must happen on the control's thread, so calls from other threads go
        /// through a synchronous Invoke.
        /// </summary>
        private void AddDataEx(GridControlData gcd)
        {
            if(this.InvokeRequired)
            {
                InfoInvokeHandlerGcd d = new InfoInvokeHandlerGcd(AddDataInvoke);
                this.Invoke(d, new Object[] { gcd });
            }
            else
            {
                AddDataInvoke(gcd);
            }
        }

        /// <summary>
        /// Builds the Led from gcd and adds it as a child. Any exception is swallowed, so a failed
        /// add leaves no LED and gives no error.
        /// </summary>
        private void AddDataInvoke(GridControlData gcd)
        {
            try
            {
                Point i = new Point(0, 0);

                // Centres the LED on a grid line crossing: posX 3 with spacing 28 and diameter 20
                // gives 84 - 10 = 74. Position 1 lands on the first line after the outer border.
                i.X = gridSpacing * (gcd.posX) - LedDiameter / 2;
                i.Y = gridSpacing * (gcd.posY) - LedDiameter / 2;

                Led led = new Led();
                led.Tag = gcd;
                led.Name = "led";
                led.LedTxt = gcd.title;
                led.LedColor = gcd.colLed;
                led.BlinkColorOff = Color.Transparent;
                led.Location = new Point(i.X, i.Y);
                led.Margin = new System.Windows.Forms.Padding(0);
                led.Size = new Size(LedDiameter, LedDiameter);
                led.State = Led.LedState.On;
                led.Style = gcd.style;
                // Every LED raises its hover and mouse-down events through this control.
                led.Click += new EventHandler(led_Click);
                led.MouseHover += new EventHandler(led_MouseHover);
                led.MouseDown += new MouseEventHandler(led_MouseDown);
                this.Controls.Add(led);
            }
            catch
            {
            }
        }

        private void led_Click(object sender, EventArgs e)
        {
            Led led = (Led)sender;
            if (led != null && led.Tag != null)
            {
            }

        }

        /// <summary>
        /// Raises GridLedSelected first and ignores its result; a drag is offered only when
        /// AllowDrop is set, which InitializeComponent does.
        /// </summary>
        public void led_MouseDown(object sender, MouseEventArgs e)
        {
            Led led = (Led)sender;
            bool ret = false;
            if (led != null && led.Tag != null)
            {
                CallGridEvent((GridControlData)led.Tag, grdEvnt.GridLedSelected);

                if (this.AllowDrop)
                {
                    // With several handlers, the value of the last one invoked decides whether
                    // dragging starts.
                    ret = CallGridEvent((GridControlData)led.Tag, grdEvnt.GridLedDragDropStart);
                    if (ret)
                    {
                        // A copy is taken so GridControl_DragDrop can overwrite its position
                        // without changing the source LED's own record.
                        dragStart = new GridControlData((GridControlData)led.Tag);
                        // DoDragDrop returns only after the drag-and-drop operation ends.
                        DoDragDrop((GridControlData)led.Tag, DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Focuses the control, then invokes every handler. It returns false when nobody is
        /// subscribed, otherwise the last handler's result.
        /// </summary>
        private bool CallGridEvent(GridControlData gcd, grdEvnt ge)
        {
            bool ret = false;
            this.Focus();
            if (delegateGridEvent != null)
            {
                ret = delegateGridEvent(gcd, ge);
            }
            return ret;
        }

        private void led_MouseHover(object sender, EventArgs e)
        {
            Led led = (Led)sender;
            if (led != null && led.Tag != null)
            {
                CallGridEvent((GridControlData)led.Tag, grdEvnt.GridLedMouseHover);
            }
        }

        /// <summary>
        /// Runs after a drop. Each LED whose IsHit accepts the drop point and whose position
        /// differs from the drag origin gets GridLedDragDropEnd, carrying the origin's tag with the
        /// target's posX/posY.
        /// </summary>
        private void GridControl_DragDrop(object sender, DragEventArgs e)
        {
            foreach (Control ctrl in this.Controls)
            {
                Led led = ctrl as Led;
                if (led != null)
                {
                    if (led.IsHit(new Point(e.X, e.Y)))
                    {
                        // Dropping back onto the origin LED raises nothing. The cast relies on
                        // each Led child carrying a GridControlData Tag, as AddDataInvoke sets.
                        if (dragStart != null && (dragStart.posX != ((GridControlData)led.Tag).posX || dragStart.posY != ((GridControlData)led.Tag).posY))
                        {
                            dragStart.posX = ((GridControlData)led.Tag).posX;
                            dragStart.posY = ((GridControlData)led.Tag).posY;
                            CallGridEvent(dragStart, grdEvnt.GridLedDragDropEnd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allows a move over the whole control, so DragDrop fires wherever the drag is released.
        /// </summary>
        private void GridControl_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AllowDrop is switched on here, so dragging between LEDs is possible by default; the drag
        /// handlers and the Load handler are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "GridControl";
            this.Size = new System.Drawing.Size(385, 219);
            this.Load += new System.EventHandler(this.GridControl_Load);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.GridControl_DragOver);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.GridControl_DragDrop);
            this.ResumeLayout(false);
        }
    }
}
