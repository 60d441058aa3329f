using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Gardalor.ClientServer;
using Gardalor.Core;

/// <summary>
/// Finds the outside command of a type name (/command?type=...): the ExternalCommandProcessor class of
/// the server's loaded parts whose name, without "CommandProcessor" or "Processor", is that name in any
/// case. Only a command that can be made without arguments can be called from outside.
/// </summary>
internal class CommandProcessorLocator
{
    public ExternalCommandProcessor GetCommandProcessor(string commandType)
    {
        Type type = FindCommandTypes().FirstOrDefault(candidate => string.Equals(CommandName(candidate), commandType, StringComparison.OrdinalIgnoreCase));
        if (type == null)
        {
            throw new ServiceResolveException("No command " + commandType);
        }
        return (ExternalCommandProcessor)Activator.CreateInstance(type);
    }

    private static string CommandName(Type type)
    {
        foreach (string suffix in new[] { "CommandProcessor", "Processor" })
        {
            if (type.Name.EndsWith(suffix, StringComparison.Ordinal))
            {
                return type.Name.Substring(0, type.Name.Length - suffix.Length);
            }
        }
        return type.Name;
    }

    private static IEnumerable<Type> FindCommandTypes()
    {
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(assembly => !assembly.IsDynamic))
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(type => type != null).ToArray();
            }
            foreach (Type type in types.Where(type => IsCommand(type) && !type.IsAbstract
                                                      && type.GetConstructor(Type.EmptyTypes) != null))
            {
                yield return type;
            }
        }
    }

    /// <summary>A class that can't be loaded here (GUISDK's screens under Mono, without WPF) is no command.</summary>
    private static bool IsCommand(Type type)
    {
        try
        {
            return typeof(ExternalCommandProcessor).IsAssignableFrom(type);
        }
        catch (TypeLoadException)
        {
            return false;
        }
    }
}
