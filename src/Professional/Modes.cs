using System;

namespace Professional
{
    /// <summary>
    /// Display and content flags of groups, functions and actions; stored as the "Flag" attribute.
    /// Bit 0 mirrors the expanded box in the graph panel.
    /// </summary>
    [Flags]
    public enum Modes
    {
        None = 0,
        DisplayOpen = 1,
        AllBallasts = 2,
        Standard = None,
        Extended = DisplayOpen
    }

    /// <summary>
    /// How a daliCmdEntry is sent and how its reply is stored. Send2Address: highByte is a short
    /// address, sent as (a &lt;&lt; 1) | 1, or a &lt;&lt; 1 with DirectArcPowerCmd. ValueAdd,
    /// ValueAddSep and ValueShift8 tell data.DlgValueSet how to store the reply. Raw: the bytes go
    /// out as a controller command.
    /// </summary>
    [Flags]
    public enum SendMode
    {
        None = 0,
        Send2Address = 1,
        DirectArcPowerCmd = 2,
        ValueAdd = 4,
        ValueAddSep = 8,
        ValueShift8 = 16,
        CouplerEvent = 32,
        Raw = 64
    }
}
