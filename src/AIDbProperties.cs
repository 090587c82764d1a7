/*
 * Shared settings: table-name prefix, schema (null by default) and connection-string name.
 */
namespace Zalvotia.Ics.AI;

public static class AIDbProperties
{
    public static string DbTablePrefix { get; set; } = "Ai";

    public static string DbSchema { get; set; } = null;

    public const string ConnectionStringName = "AI";
}
