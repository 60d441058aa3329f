/*
 * Holds static helpers used around config storage. One decides whether a revision id differs from
 * the stored single-server config. The other classifies an exception by walking its chain of inner
 * exceptions.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using ConfigStorage.SingleServer;
using Newtonsoft.Json;

internal class StorageHelpers
{
    /// <summary>
    /// With no old config, any id other than Guid.Empty counts as a change. With an old config, the
    /// id is compared with its Config.RevId.
    /// </summary>
    public static bool IsRevIdChange(Guid newRevId, SingleServerConfig oldSingleServerConfig)
    {
        var isFirstTimeChange = oldSingleServerConfig == null && newRevId != Guid.Empty;
        var isStandardChange = oldSingleServerConfig != null &&
                               newRevId != oldSingleServerConfig.Config.RevId;

        return isFirstTimeChange || isStandardChange;
    }
    
    private static List<Exception> CollectExceptions(Exception e)
    {
        var current = e;
        var collection = new List<Exception>();
        
        // Walks down InnerException links, outermost first. A null input gives an empty list.
        while (current != null)
        {
            collection.Add(current);
            current = current.InnerException;
        }

        return collection;
    }
    
    /// <summary>
    /// The first auth or corrupted exception found in the chain decides the result. For example, a
    /// ConfigStorageException wrapping a ConfigStorageAuthException yields AuthException. A null
    /// input or a chain with neither type yields OtherException.
    /// </summary>
    public static ExceptionTypes GetExceptionType(Exception e)
    {
        var exceptions = CollectExceptions(e);

        foreach (var ex in exceptions)
        {
            switch (ex)
            {
                case ConfigStorageAuthException eStorageAuthException:
                    return ExceptionTypes.AuthException;
                case ConfigStorageCorruptedException eStorageCorruptedException:
                    return ExceptionTypes.CorruptedException;
            }
        }

        return ExceptionTypes.OtherException;
    }
}
