namespace DaliProfessional_Common
{
    public partial class DaliProfessional_Generated
    {
    }
}
