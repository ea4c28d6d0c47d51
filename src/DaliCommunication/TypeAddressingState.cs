/*
 * Byte states of the addressing sequence, numbered 0 (Nothing) through 10 (Terminate) in
 * declaration order.
 */
using System;

namespace DaliCommunication
{
    public enum TypeAddressingState : byte
    {
        Nothing,
        AnyExist,
        QueryRandomAddress,
        Initialise,
        Random,
        RandomAndQueryRandomAddress,
        Search,
        QueryShortAddress,
        SetShortAddress,
        Withdraw,
        Terminate
    }
}
