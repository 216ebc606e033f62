/*
 * Exposes client alerts over HTTP under /api/ewc/records/client-alert. Each action passes its
 * arguments unchanged to the injected IEwcClientAlertAppService and returns that service's task.
 * Because the controller implements the same interface, its routes follow the service contract.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalvotia.Ics.Ewc.Clients.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
namespace Zalvotia.Ics.Ewc.Clients
{
    [RemoteService(Name = "EwcEwcClientAlert")]
    [Route("/api/ewc/records/client-alert")]
    public class EwcClientAlertController : EwcController, IEwcClientAlertAppService
    {
        /// <summary>
        /// All work is delegated to this service. The controller adds only routing and binding.
        /// </summary>
        private readonly IEwcClientAlertAppService _service;

        public EwcClientAlertController(IEwcClientAlertAppService service)
        {
            _service = service;
        }

        [HttpGet]
        [Route("list")]
        public virtual Task<List<EwcClientAlertDto>> GetAllListAsync()
        {
            return _service.GetAllListAsync();
        }

        [HttpPost]
        [Route("")]
        public virtual Task<EwcClientAlertDto> CreateAsync(CreateUpdateEwcClientAlertDto input)
        {
            return _service.CreateAsync(input);
        }

        /// <summary>
        /// The id comes from the URL segment and the field values come from the request body.
        /// </summary>
        [HttpPut]
        [Route("{id}")]
        public virtual Task<EwcClientAlertDto> UpdateAsync(Guid id, CreateUpdateEwcClientAlertDto input)
        {
            return _service.UpdateAsync(id, input);
        }

        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        [HttpGet]
        [Route("{id}")]
        public virtual Task<EwcClientAlertDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        /// <summary>
        /// Paging and sorting options bind from the query string of the bare route.
        /// </summary>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<EwcClientAlertDto>> GetListAsync(PagedAndSortedResultRequestDto input)
        {
            return _service.GetListAsync(input);
        }


    }
}
