/*
 * Exposes client record operations as HTTP endpoints under /api/ewc/records/client. Each action
 * passes its arguments unchanged to the injected IEwcClientAppService and returns that service's
 * task. The controller also implements IEwcClientAppService itself and keeps no state beyond the
 * service reference.
 */
using Zalvotia.Ics.Ewc.Clients.Dtos;
using Zalvotia.Ics.Ewc.Clients;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Ewc.Clients;

[RemoteService(Name = "EwcEwcClient")]
[Route("/api/ewc/records/client")]
public class EwcClientController : EwcController, IEwcClientAppService
{
    private readonly IEwcClientAppService _service;

    public EwcClientController(IEwcClientAppService service)
    {
        _service = service;
    }

    [HttpPost]
    [Route("")]
    public virtual Task<EwcClientDto> CreateAsync(CreateUpdateEwcClientDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<EwcClientDto> UpdateAsync(Guid id, CreateUpdateEwcClientDto input)
    {
        return _service.UpdateAsync(id, input);
    }

    [HttpGet]
    [Route("list")]
    public virtual Task<List<EwcClientDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }

    /// <summary>
    /// This overload and the one above are told apart by route only, "list" versus
    /// "list/{tenantId}".
    /// </summary>
    [HttpGet]
    [Route("list/{tenantId}")]
    public virtual Task<List<EwcClientDto>> GetAllListAsync(Guid? tenantId)
    {
        return _service.GetAllListAsync(tenantId);
    }

    /// <summary>
    /// The route "{id}" is shared by PUT, DELETE and GET, so the HTTP verb decides which action
    /// runs.
    /// </summary>
    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }

    [HttpGet]
    [Route("{id}")]
    public virtual Task<EwcClientDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    /// <summary>
    /// This action shares the empty route with CreateAsync, and GET versus POST decides between
    /// them.
    /// </summary>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<EwcClientDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        return _service.GetListAsync(input);
    }

	/// <summary>
	/// Neither id nor time appears in the route template, so both must be bound from another part
	/// of the request.
	/// </summary>
	[HttpPost]
	[Route("penwu-setting")]
	public Task PenWuSettingAsync(Guid id, int time)
	{
		return _service.PenWuSettingAsync(id, time);
	}
}
