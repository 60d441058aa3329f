/*
 * Exposes server action descriptions keyed by Guid.
 */
using System;
using System.Collections.Generic;
using Gardalor.Action_;

namespace Configurator.Common
{
    interface IServerActionTypeProvider
    {
        Dictionary<Guid, ActionDescription> ServerActionTypes { get; }
    }
}
