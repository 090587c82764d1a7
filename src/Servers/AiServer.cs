using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AI.Servers;

public class AiServer : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    /// <summary>
    /// The device number the server reports with.
    /// </summary>
    public string Code { get; set; }
}
