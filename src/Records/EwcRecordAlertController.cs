/*
 * Exposes alert records over HTTP under /api/ewc/records/record-alert. It offers closing an alert,
 * an unpaged report list, lookup by id and a paged list. Each action hands its arguments unchanged
 * to IEwcRecordAlertAppService.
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
    [RemoteService(Name = "EwcEwcRecordAlert")]
    [Route("/api/ewc/records/record-alert")]
    public class EwcRecordAlertController : EwcController, IEwcRecordAlertAppService
    {
        private readonly IEwcRecordAlertAppService _service;

        public EwcRecordAlertController(IEwcRecordAlertAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// All five values are passed straight to the service. The closing state, closer, time and
        /// content are taken from the request as given.
        /// </summary>
        [HttpPost]
        [Route("{id}/set-close")]
        public virtual Task SetClose(Guid id, bool IsClosed, Guid closer, DateTime closeTime, string closeContent)
        {
            return _service.SetClose(id, IsClosed, closer, closeTime, closeContent);
        }

        /// <summary>
        /// The Excel alert export calls the same service method for its rows.
        /// </summary>
        [HttpGet]
        [Route("report-list")]
        public virtual Task<List<EwcRecordAlertDto>> GetReportListAsync(EwcRecordAlertRequestDto input)
        {
            return _service.GetReportListAsync(input);
        }

        [HttpGet]
        [Route("{id}")]
        public virtual Task<EwcRecordAlertDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        /// <summary>
        /// This action takes the alert-specific paged request type instead of the generic paging
        /// DTO.
        /// </summary>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<EwcRecordAlertDto>> GetListAsync(EwcRecordAlertPagedAndSortedResultRequestDto input)
        {
            return _service.GetListAsync(input);
        }


    }
}
