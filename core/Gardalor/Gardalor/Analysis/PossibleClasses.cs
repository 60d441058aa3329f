namespace Gardalor.Analysis
{
    /// <summary>
    /// Main class of a detected object; stored as its number with the object's index.
    /// </summary>
    public enum PossibleClasses
    {
        Person,
        Object,
    }
}
