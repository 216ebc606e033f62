/*
 * EF Core context for the five tables; each service reaches its table through these sets or
 * through Set<TEntity>().
 */
using Zalvotia.Ics.Ewc.Clients;
using Zalvotia.Ics.Ewc.Records;
namespace Zalvotia.Ics.Ewc;

public class EwcDbContext(DbContextOptions<EwcDbContext> options) : DbContext(options)
{
    public DbSet<EwcClient> Clients { get; set; }
    public DbSet<EwcClientAlert> ClientAlerts { get; set; }
    public DbSet<EwcCurrentRecord> CurrentRecords { get; set; }
    public DbSet<EwcRecord> Records { get; set; }
    public DbSet<EwcRecordAlert> RecordAlerts { get; set; }
}
