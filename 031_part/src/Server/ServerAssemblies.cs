using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

/// <summary>
/// The server's parts: the assemblies beside the program that are built on the product core (and
/// are not the core itself, nor screens: the server is headless and has no WPF). The modules find the parts' services and request processors in them.
/// </summary>
public static class ServerAssemblies
{
    private static IReadOnlyList<Assembly> _current;

    /// <summary>
    /// The parts of the running server; loaded from the program's folder on first use. The config storage
    /// (062_ConfigStorage) is always one of them.
    /// </summary>
    public static IReadOnlyList<Assembly> Current
    {
        get
        {
            IReadOnlyList<Assembly> parts = _current ?? (_current = Load(AppDomain.CurrentDomain.BaseDirectory));
            Assembly configStorage = typeof(SingleServerConfigStore).Assembly;
            return parts.Contains(configStorage) ? parts : parts.Concat(new[] { configStorage }).ToList();
        }
        set { _current = value; }
    }

    public static IReadOnlyList<Assembly> Load(string folder)
    {
        string coreName = typeof(Gardalor.IService).Assembly.GetName().Name;
        var parts = new List<Assembly>();
        foreach (string file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
        {
            try
            {
                Assembly assembly = Assembly.LoadFrom(file);
                AssemblyName[] references = assembly.GetReferencedAssemblies();
                if (assembly.GetName().Name != coreName
                    && references.Any(reference => reference.Name == coreName)
                    && references.All(reference => reference.Name != "PresentationFramework"))
                {
                    parts.Add(assembly);
                }
            }
            catch (BadImageFormatException)
            {
            }
        }
        return parts;
    }

    /// <summary>Adds an instance of each edition registrar (ServiceRegistrarBase) of the parts to the context.</summary>
    public static void AddEditionRegistrars(RegistrationContext context)
    {
        foreach (Type registrar in ConcreteTypes(Current).Where(type => typeof(ServiceRegistrarBase).IsAssignableFrom(type)))
        {
            context.ServiceRegistrars.Add((ServiceRegistrarBase)Activator.CreateInstance(registrar, true));
        }
    }

    /// <summary>
    /// A class whose members name types of a library this platform lacks (061's Windows-only Active Directory
    /// classes under Mono) can't be loaded here, and is passed over.
    /// </summary>
    private static bool LoadsHere(Type type)
    {
        try
        {
            // Checking what the class is loads it (its fields' types too), as the modules' checks do.
            typeof(Gardalor.IService).IsAssignableFrom(type);
            return true;
        }
        catch (TypeLoadException)
        {
            return false;
        }
    }

    /// <summary>The classes of the parts that can be created: not abstract, not generic.</summary>
    public static IEnumerable<Type> ConcreteTypes(IEnumerable<Assembly> assemblies)
    {
        foreach (Assembly assembly in assemblies)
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
            foreach (Type type in types.Where(type => type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && LoadsHere(type)))
            {
                yield return type;
            }
        }
    }
}
