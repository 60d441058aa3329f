using System;

/// <summary>A failure of the archive's database work (the backup manager could not start).</summary>
internal class DatabaseException : Exception
{
    public DatabaseException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
