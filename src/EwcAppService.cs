/*
 * Shared base for the app services: it finds, lists, pages and saves entities through EwcDbContext
 * and turns them into DTOs. Every read path, single or list, ends in the virtual MapAsync(List),
 * so a subclass that overrides it to add looked-up names gets them on every read. The CRUD
 * subclass adds create, update and delete, each mapping input onto a tracked entity and saving
 * through the same SaveAsync.
 */
using System.Linq.Dynamic.Core;
using Volo.Abp.Domain.Entities;
namespace Zalvotia.Ics.Ewc;

/// <summary>What the app services share; loaded entities become DTOs in MapAsync.</summary>
public abstract class EwcAppService<TEntity, TDto>(EwcDbContext dbContext) where TEntity : class
{
    protected EwcDbContext DbContext { get; } = dbContext;

    protected EwcMapper Mapper { get; } = new();

    /// <summary>
    /// The default mapping uses the generic Mapper.Map, which picks the typed EwcMapper method for
    /// the entity and DTO pair.
    /// </summary>
    protected virtual Task<List<TDto>> MapAsync(List<TEntity> entities) => Task.FromResult(entities.Select(Mapper.Map<TEntity, TDto>).ToList());

    public async Task<TDto> GetAsync(Guid id) => await MapAsync(await FindAsync(id));

    /// <summary>
    /// Looks the row up by primary key; when no row matches, it throws EntityNotFoundException
    /// instead of returning null.
    /// </summary>
    protected async Task<TEntity> FindAsync(Guid id) =>
        await DbContext.Set<TEntity>().FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);

    protected async Task<TDto> MapAsync(TEntity entity) => (await MapAsync([entity]))[0];

    protected async Task<List<TDto>> ToListAsync(IQueryable<TEntity> query) => await MapAsync(await query.ToListAsync());

    protected async Task<PagedResultDto<TDto>> GetPagedListAsync(IQueryable<TEntity> query, PagedAndSortedResultRequestDto input, string defaultSorting)
    {
        // The count runs before sorting and paging, so TotalCount is the full filtered size: with
        // 2 clients and SkipCount 1 it is still 2, while Items holds 1.
        var totalCount = await query.CountAsync();
        // Sorting is a Dynamic LINQ string such as "name desc", matched to properties regardless
        // of case; a blank string falls back to defaultSorting.
        var page = query.OrderBy(string.IsNullOrWhiteSpace(input.Sorting) ? defaultSorting : input.Sorting).Skip(input.SkipCount).Take(input.MaxResultCount);
        return new PagedResultDto<TDto> { TotalCount = totalCount, Items = await ToListAsync(page) };
    }

    protected async Task<TDto> SaveAsync(TEntity entity)
    {
        await DbContext.SaveChangesAsync();
        return await MapAsync(entity);
    }

    /// <summary>
    /// A device number with no client gives an empty group, so the callers' FirstOrDefault yields
    /// null; duplicate device numbers resolve to the first name loaded.
    /// </summary>
    protected async Task<ILookup<string, string>> GetClientNamesAsync() =>
        (await DbContext.Clients.ToListAsync()).ToLookup(c => c.DeviceNo, c => c.Name);
}

public abstract class EwcCrudAppService<TEntity, TDto, TCreateUpdateDto>(EwcDbContext dbContext)
    : EwcAppService<TEntity, TDto>(dbContext) where TEntity : class, new()
{
    protected abstract void MapToEntity(TCreateUpdateDto input, TEntity entity);

    public Task<TDto> CreateAsync(TCreateUpdateDto input) => SaveAsync(DbContext.Add(new TEntity()).Entity, input);

    public async Task<TDto> UpdateAsync(Guid id, TCreateUpdateDto input) => await SaveAsync(await FindAsync(id), input);

    public async Task DeleteAsync(Guid id)
    {
        DbContext.Remove(await FindAsync(id));
        await DbContext.SaveChangesAsync();
    }

    public Task<List<TDto>> GetAllListAsync() => ToListAsync(DbContext.Set<TEntity>());

    private Task<TDto> SaveAsync(TEntity entity, TCreateUpdateDto input)
    {
        MapToEntity(input, entity);
        return SaveAsync(entity);
    }
}
