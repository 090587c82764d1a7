/*
 * Aggregate with just a Guid key and no other members.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AI.Cameras;

public class Camera : AggregateRoot<Guid>
{
}
