/*
 * Empty ABP module class; it overrides none of AbpModule's hooks.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AI;

public class AIDomainModule : AbpModule
{
}
