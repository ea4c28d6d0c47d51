/*
 * Holds OEL template source text as static strings, each a Template ... EndTemplate block that
 * takes $Param_ arguments and keeps state in $templ_ variables.
 */
namespace Oel
{
    public class Const
    {
        public Const() { }

        /// <summary>
        /// Each run alternates between the two Send2Byte calls: when $templ_1 is 0 the first call
        /// runs and $templ_1 becomes 1, otherwise the second call runs and $templ_1 goes back to 0.
        /// $templ_0 holds HighByteCommandAddress of $Param_1.
        /// </summary>
        public static string TMPL_Toggle_Address =
            "Template TToggleAddress\r\n" +
            "  $templ_0 = HighByteCommandAddress( $Param_1 )\r\n" +
            "  if( $templ_1 == 0 )\r\n" +
            "    Send2Byte( $Param_0, $templ_0, 5, 2 )\r\n" +
            "    $templ_1 = 1\r\n" +
            "  else\r\n" +
            "    Send2Byte( $Param_0, $templ_0, 6, 2 )\r\n" +
            "    $templ_1 = 0\r\n" +
            "  endif\r\n" +
            "EndTemplate\r\n";
        /// <summary>
        /// Same toggle scheme as the address template, except that the command byte comes from
        /// HighByteCommandGroup.
        /// </summary>
        public static string TMPL_Toggle_Group =
            "Template TToggleGroup\r\n" +
            "  $templ_0 = HighByteCommandGroup( $Param_1 )\r\n" +
            "  if( $templ_1 == 0 )\r\n" +
            "    Send2Byte( $Param_0, $templ_0, 5, 2 )\r\n" +
            "    $templ_1 = 1\r\n" +
            "  else\r\n" +
            "    Send2Byte( $Param_0, $templ_0, 6, 2 )\r\n" +
            "    $templ_1 = 0\r\n" +
            "  endif\r\n" +
            "EndTemplate\r\n";
        public static string TMPL_Regulation_Off =
            "Template TRegulationStop\r\n" +
            "  RegulationOff( $Param_0 )\r\n" +
            "EndTemplate\r\n";
    }
}
