/*
 * Exposes environment readings over HTTP under /api/ewc/records/record. The actions cover a
 * filtered report list, today's readings for one device, lookup by id and a paged list. Each
 * action delegates unchanged to IEwcRecordAppService.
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
    [RemoteService(Name = "EwcEwcRecord")]
    [Route("/api/ewc/records/record")]
    public class EwcRecordController : EwcController, IEwcRecordAppService
    {
        private readonly IEwcRecordAppService _service;

        public EwcRecordController(IEwcRecordAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// The Excel history export calls the same service method for its rows.
        /// </summary>
        [HttpGet]
        [Route("report-list")]
        public virtual Task<List<EwcRecordDto>> GetReportListAsync(EwcRecordReportRequestDto input)
        {
            return _service.GetReportListAsync(input);
        }

        /// <summary>
        /// This action returns report DTOs rather than record DTOs. deviceNo binds from the query
        /// string.
        /// </summary>
        [HttpGet]
        [Route("today-list")]
        public virtual Task<List<EwcRecordReportDto>> GetTodayListAsync(string deviceNo)
        {
            return _service.GetTodayListAsync(deviceNo);
        }

        [HttpGet]
        [Route("{id}")]
        public virtual Task<EwcRecordDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<EwcRecordDto>> GetListAsync(EwcRecordPagedAndSortedResultRequestDto input)
        {
            return _service.GetListAsync(input);
        }


    }
}
