/*
 * Keeps the title and text of the box control panel's tooltip and passes them to the panel's
 * ToolTip through ToolTipUtil when they change. SetToolTip turns null inputs into empty strings
 * and tracks a small state value (None, Changed, Valid, Timeout). It then joins title and text
 * into one string before handing it on. TimerToolTip clears the stored strings and redraws the
 * panel when the state is Valid. BoxControlPanel must be set before SetToolTip is used.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Controls
{
    public class BoxControlToolTip
    {
        public enum ToolTipState
        {
            None,
            Changed,
            Timeout,
            Valid
        }; 

        private ToolTipState state = ToolTipState.None;
        private String toolTipTitle = string.Empty;
        String toolTipText = string.Empty;
       
        BoxControlPanel boxControlPanel = null;
        public BoxControlPanel BoxControlPanel { get { return boxControlPanel; } set { boxControlPanel = value; } }

        //********************************************************************************************************************************
        // SetToolTip
        public void SetToolTip(String parTitle, String parText, int parPosX, int parPosY)
        {
            try
            {
                if (parTitle == null)
                {
                    parTitle = string.Empty;
                }

                if (parText == null)
                {
                    parText = string.Empty;
                }

                // Only a change in either string updates the tooltip; equal values leave the state
                // and the display untouched.
                if ((string.Compare(toolTipTitle, parTitle) != 0) || (string.Compare(toolTipText, parText) != 0))
                {
                    state = ToolTipState.Changed;

                    // Both strings empty means no tooltip, so the state goes to None rather than
                    // Changed.
                    if ((parTitle.Length == 0) && (parText.Length == 0))
                    {
                        state = ToolTipState.None;
                    }

                    Clear();

                    toolTipTitle = parTitle;
                    toolTipText = parText;

                    // Builds one display string in toolTipTitle: title "A" and text "B" give "A",
                    // a newline, then "B"; an empty title gives "B"; an empty text leaves "A".
                    if (toolTipText.Length != 0)
                    {
                        if (toolTipTitle.Length != 0)
                        {
                            toolTipTitle += System.Environment.NewLine;
                        }

                        toolTipTitle += toolTipText;
                    }

                    // With a null BoxControlPanel this throws and the catch swallows it, leaving
                    // the new strings stored but not shown.
                    ToolTipUtil.SetToolTip(boxControlPanel.ToolTip, boxControlPanel, 32000, toolTipTitle);

                }
            }
            catch
            {
            }
        }

        //********************************************************************************************************************************
        // TimerToolTip
        private void TimerToolTip(Object sender)
        {
            try
            {
                // Acts only in the Valid state, and moving to Timeout makes a repeated tick do
                // nothing more.
                if (state == ToolTipState.Valid)
                {
                    state = ToolTipState.Timeout;

                    Clear();

                    boxControlPanel.RedrawPanel();
                }
            }
            catch
            {
            }
        }


        //********************************************************************************************************************************
        private void Clear()
        {
            try
            {                
                toolTipText = String.Empty;
                toolTipTitle = String.Empty;
            }
            catch { }
        }

        //********************************************************************************************************************************
        // CalculateToolTip
        public void CalculateToolTip(Graphics parGraphics)
        {
            try
            {
               
            }
            finally
            {
            }
        }

        //********************************************************************************************************************************
        // Draw
        public void Draw(Graphics parGraphics)
        {
            try
            {
               
            }
            catch { }
        }
    }
}
