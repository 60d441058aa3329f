namespace Gardalor.SelfDiagnostics.Handler
{
    public static class SelfDiagnosticsDependencyFactory
    {
        public static SelfDiagnosticsDependency Create(SelfDiagnosticsConnection connection)
        {
            return new SelfDiagnosticsDependency(connection);
        }
    }
}
