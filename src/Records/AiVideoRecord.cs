/*
 * Multi-tenant aggregate keyed by Guid, holding a device number, Aid, ClientTime, an IsClosed flag
 * and an optional CameraId.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AI.Records;

public class AiVideoRecord : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public string DeviceNo { get; set; }
    public string Aid { get; set; }
    public DateTime ClientTime { get; set; }
    public bool IsClosed { get; set; }
    public Guid? CameraId { get; set; }
}
