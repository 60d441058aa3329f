using System;

/// <summary>
/// Обфускационный атрибут. Методы, свойства, даже классы, помеченные данным атрибутом,
/// не будут обфусцированы.
/// </summary>
class MelviRixAttribute : Attribute
{
    /// <summary>
    /// The reason is only documentation; the attribute stores nothing.
    /// </summary>
    public MelviRixAttribute(string reason)
    {
    }
}
