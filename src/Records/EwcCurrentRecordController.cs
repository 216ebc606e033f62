/*
 * Exposes current records over HTTP under /api/ewc/records/current-record. Each action forwards
 * its arguments unchanged to IEwcCurrentRecordAppService. Records can be looked up by id, by
 * device number, or by device number within a tenant.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.Ewc.Records.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
namespace Zalvotia.Ics.Ewc.Records
{
    [RemoteService(Name = "EwcEwcCurrentRecord")]
    [Route("/api/ewc/records/current-record")]
    public class EwcCurrentRecordController : EwcController, IEwcCurrentRecordAppService
    {
        private readonly IEwcCurrentRecordAppService _service;

        public EwcCurrentRecordController(IEwcCurrentRecordAppService service)
        {
            _service = service;
        }

        [HttpGet]
        [Route("list")]
        public virtual Task<List<EwcCurrentRecordDto>> GetAllListAsync()
        {
            return _service.GetAllListAsync();
        }

        /// <summary>
        /// deviceNo binds from the query string. The literal segment takes routing priority over
        /// the "{id}" template below.
        /// </summary>
        [HttpGet]
        [Route("by-device-no")]
        public virtual Task<EwcCurrentRecordDto> GetByDeviceNoAsync(string deviceNo)
        {
            return _service.GetByDeviceNoAsync(deviceNo);
        }

        /// <summary>
        /// The request body goes to the service's CreateUpdateAsync at the "update" path, not at
        /// the bare route.
        /// </summary>
        [HttpPost]
        [Route("update")]
        public virtual Task<EwcCurrentRecordDto> CreateUpdateAsync(CreateUpdateEwcCurrentRecordDto input)
        {
            return _service.CreateUpdateAsync(input);
        }

        /// <summary>
        /// tenantId comes from the path, while deviceNo still binds from the query string. tenantId
        /// is nullable on the service side.
        /// </summary>
        [HttpGet]
        [Route("by-tenant-id/{tenantId}")]
        public virtual Task<EwcCurrentRecordDto> GetByTenantIdAsync(string deviceNo, Guid? tenantId)
        {
            return _service.GetByTenantIdAsync(deviceNo, tenantId);
        }

        /// <summary>
        /// Literal routes such as "list" and "by-device-no" win over this template, so it only
        /// matches other segments.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<EwcCurrentRecordDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<EwcCurrentRecordDto>> GetListAsync(PagedAndSortedResultRequestDto input)
        {
            return _service.GetListAsync(input);
        }


    }
}
