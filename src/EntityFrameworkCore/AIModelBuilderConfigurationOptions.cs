/*
 * Carries the table prefix and schema for ConfigureAI; the defaults are an empty prefix and a null
 * schema, which leaves EF Core's default schema in use.
 */
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.AI.EntityFrameworkCore;

public class AIModelBuilderConfigurationOptions : AbpModelBuilderConfigurationOptions
{
    public AIModelBuilderConfigurationOptions(
        string tablePrefix = "",
        string schema = null)
        : base(
            tablePrefix,
            schema)
    {

    }
}
