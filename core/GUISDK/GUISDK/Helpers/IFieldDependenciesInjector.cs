namespace GUISDK.Helpers
{
    /// <summary>Fills the empty [InjectableField] fields of an object with the program's services.</summary>
    public interface IFieldDependenciesInjector
    {
        void InjectDependencies(object target);
    }
}
