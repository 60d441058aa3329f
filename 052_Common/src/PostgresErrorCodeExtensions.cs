/// <summary>What a PostgreSQL error code (SQLSTATE) means, for the log.</summary>
internal static class PostgresErrorCodeExtensions
{
    public static string ErrorCodeDescription(this string sqlState)
    {
        switch (sqlState)
        {
            case "28P01":
            case "28000":
                return "wrong user name or password";
            case "3D000":
                return "the database does not exist";
            case "42501":
                return "the user lacks the rights";
            case "53300":
                return "too many connections";
            case "57P03":
                return "the server is starting up";
            default:
                return "error " + sqlState;
        }
    }
}
