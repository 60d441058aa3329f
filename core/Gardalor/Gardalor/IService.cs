namespace Gardalor
{
    /// <summary>
    /// Marks a service of the program that its application host creates and hands out.
    /// </summary>
    public interface IService
    {
    }
}
