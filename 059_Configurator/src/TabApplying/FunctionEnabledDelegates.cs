/*
 * Predicate shapes per channel and per server, plus a count taken from license parameters.
 */
using Gardalor.Config;

namespace Configurator.TabApplying
{
    internal delegate bool FunctionEnabledDelegate(SecChannel channel);
    internal delegate int FunctionEnabledCountDelegate(LicParams param);
    internal delegate bool FunctionSupportedOnServerDelegate(SecServer secServer);
}
