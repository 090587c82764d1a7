// Stand-in for the modeling helpers of ABP's Volo.Abp.EntityFrameworkCore package.
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public class AbpModelBuilderConfigurationOptions
{
    public string TablePrefix { get; set; }

    public string Schema { get; set; }

    public AbpModelBuilderConfigurationOptions(string tablePrefix, string schema)
    {
        TablePrefix = tablePrefix;
        Schema = schema;
    }
}

public static class AbpEntityTypeBuilderExtensions
{
    /// <summary>
    /// The entities have none of ABP's standard columns, so EF Core's own mapping stays as it is.
    /// </summary>
    public static EntityTypeBuilder ConfigureByConvention(this EntityTypeBuilder b)
    {
        return b;
    }
}
