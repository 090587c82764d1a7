/*
 * Camera repository adding lookups by device number and Cid, optionally narrowed by Aid.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AI.Cameras;

public interface IAiCameraRepository : IRepository<AiCamera, Guid>
{
    Task<AiCamera> GetAsync(string deviceNo, string cid);

    Task<AiCamera> GetAsync(string deviceNo, string cid, string aid);
}
