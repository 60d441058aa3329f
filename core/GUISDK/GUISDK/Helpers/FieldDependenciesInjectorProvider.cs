namespace GUISDK.Helpers
{
    /// <summary>
    /// The program's injector of [InjectableField] fields (view models are injected when created); the
    /// program sets it at its start from its services. Until then no field is filled.
    /// </summary>
    public static class FieldDependenciesInjectorProvider
    {
        private static FieldDependenciesInjector _injector = new FieldDependenciesInjector(type => null);

        public static FieldDependenciesInjector GetDependenciesInjector()
        {
            return _injector;
        }

        public static void SetDependenciesInjector(FieldDependenciesInjector injector)
        {
            _injector = injector;
        }
    }
}
