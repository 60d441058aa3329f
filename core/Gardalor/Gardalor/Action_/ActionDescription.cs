namespace Gardalor.Action_
{
    /// <summary>A kind of action a server can run, as scenarios list it.</summary>
    public class ActionDescription
    {
    }
}
