/*
 * Declares the event codes a coupler reports and the kinds of project data items; both enums hold
 * constants only.
 */
using System;
using System.Text;

namespace Professional
{
    /// <summary>
    /// Button and other events count up from None 0 to Value 13. NotUsed 500 and Timer 0x1F5 (501)
    /// follow, and the lamp-failure codes start at 0x3E9 (1001) and count on to
    /// LampFailurePortD_Disappeared at 1010.
    /// </summary>
    public enum CouplerEvent : int
    {
        // Button handling.
        None, ShortPress, ShortPressUp, ShortPressDown, LongPress, LeftLongPress, RightLongPress, LongPressEnd, DoublePress,
        // Other events.
        Off, On, LightLevel, Movement, Value, NotUsed = 500, Timer = 0x1F5, // Last for event starts.
        // Lamp failure stuff.
        LampFailureAnyDetected = 0x3E9, LampFailurePortA_Detected, LampFailurePortB_Detected, LampFailurePortC_Detected, LampFailurePortD_Detected, LampFailureLast_Disappeared, LampFailurePortA_Disappeared, LampFailurePortB_Disappeared, LampFailurePortC_Disappeared, LampFailurePortD_Disappeared
    }

    /// <summary>
    /// None of these members has an explicit value, so they count from Action 0 in listed order.
    /// None is therefore 31 and default(DataType) is Action, and inserting a name shifts every
    /// later value.
    /// </summary>
    public enum DataType
    {
        Action, ActionMapping, ActionMappings, Ballast, Ballasts, BrightnessSensor, Buzzer, Condition, Conditions, Config, Controller,
        Copy, Couplers, EBusDaliGateway, Encoder, Functions, Group, Groups, JogDial, LanInputButton, LanInputButtons, LanInputs, LanOutputButton, LanOutputButtons,
        LanOutputs, KnxDevice, KnxDevices, Logic, LogicEvent, LogicEvents, MultiSelect, None, Others, PirSensor, PushButton, Relay, Room, Rooms, Scene, SceneBallast,
        Slider, Switch, SystemEvent, SystemEvents, Timer, Timers, Units, UnitsTitle, Unknown
    }
}
