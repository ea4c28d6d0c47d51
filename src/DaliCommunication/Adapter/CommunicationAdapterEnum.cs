/*
 * Byte- and int-backed enums that name adapter message channels, the disk access direction and
 * device kinds.
 */
using System;

namespace DaliCommunication.Adapter
{
    /// <summary>
    /// Coomunication-Event to/from adapter
    /// </summary>
    public enum AdapterCommunicationType : byte
    {
        /// <summary>
        /// DaliEvent through DaliEventCollection take 0 to 9 in order, and Ping and Unknown take
        /// the top byte values 254 and 255.
        /// </summary>
        DaliEvent,
        Terminal,
        Clock,
        Updater,
        Disk,
        DaliSequence,
        Option,
        Tester,
        Configuration,
        DaliEventCollection,
        Ping=254, 
        Unknown=255
    }

    /// <summary>
    /// Disk access direction
    /// </summary>
    public enum AdapterDiskAction : int
    {
        Nothing,Write,Read
    }

    /// <summary>
    /// Device type
    /// </summary>
    [Flags(),]
    public enum AdapterDevice : int
    {
        /// <summary>
        /// The enum is marked [Flags] but has no zero member, so default(AdapterDevice) is 0, which
        /// matches no name. All is a single bit, not the union of the others.
        /// </summary>
        All = 0x0001,
        Professional = 0x0002,   
        Magic = 0x0004,
        Simulator = 0x0008
    }
}
