namespace DaliCommunication
{
    // The Way the answer of the command is shown
    public enum TypeCmdReplyFormat
    {
        /// <summary>
        /// Nothing is 0, the default of an unset field of this type.
        /// </summary>
        Nothing,            // No answer
        /// <summary>
        /// Value leaves the base to the display setting, while ValueDec and ValueHex fix it.
        /// </summary>
        Value,              // Value depending of the display setting (dec/hex/as it is)
        ValueDec,           // Dec
        ValueHex,           // Hex
        YesNo,              // Yes or No
        /// <summary>
        /// The reply is one byte shown as an address: short, group or broadcast.
        /// </summary>
        Address,            // Show 8 bit address short, group or brc
    }
}
