/*
 * Multi-tenant aggregate tying a Cid and Aid to one AiServer by ServerId; rows may repeat a Cid.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AI.Cameras;

public class AiCamera : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid ServerId { get; set; }
    public string Cid { get; set; }
    public string Aid { get; set; }
}
