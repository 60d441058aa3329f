namespace Gardalor.Config
{
    /// <summary>The edition of the system a licence is issued for.</summary>
    public enum SystemEditions
    {
        Undefined,
        Professional,
        Enterprise,
        Ultra,
        Ultra2,
        PersonnelCount45License,
        PersonnelCount200License,
        Multiserver,
        TrialMultiserver,
        ST,
        LS
    }
}
