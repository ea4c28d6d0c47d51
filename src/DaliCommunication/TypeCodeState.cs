namespace DaliCommunication
{
    // Für den Programmiervorgang notwendige Variablen
    public enum TypeCodeState
    {
        /// <summary>
        /// Unknow is 0, the default before any code state is known.
        /// </summary>
        Unknow,         // Status unknow
        Code,           // Der Code wurde eingegeben
        /// <summary>
        /// The device does not need a code, at least not yet.
        /// </summary>
        NoCode,         // Der Code wird nicht benötigt (yet)
        WrongCode,      // Ein falscher Code wurde eingegeben
        /// <summary>
        /// The device code was changed.
        /// </summary>
        CodeChanged     // Der Geräte Code wurde geändert

    };
}
