using Gardalor.ClientServer.HttpApi;
using System;

/// <summary>
/// One named event parameter, holding both its transport data type and its raw .NET type.
/// </summary>
public sealed class HttpEventParameter
{
    public HttpEventParameter(string name, HttpEventDataType type, object value, Type rawType)
    {
        Name = name;
        Type = type;
        Value = value;
        ValueType = rawType;
    }

    /// <summary>
    /// Имя.
    /// </summary>
    public string Name { get; set; }

    
    /// <summary>
    /// Тип данных.
    /// </summary>
    public HttpEventDataType Type { get; set; }

  
    /// <summary>
    /// Значение.
    /// </summary>
    public object Value { get; set; }

 

    /// <summary>
    /// Необработанный тип данных
    /// </summary>
    public Type ValueType { get; set; }
}
