/*
 * Data shapes for devices and their alert thresholds: the plain DTOs carry what callers send on
 * create and update, and the ones with an Id are what the services return.
 */
namespace Zalvotia.Ics.Ewc.Clients.Dtos;

public class EwcClientDto : EntityDto<Guid>
{
    public Guid? TenantId { get; set; }
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    /// <summary>
    /// This member is only readable here, because the create/update DTO has no such member; it
    /// changes only through PenWuSettingAsync.
    /// </summary>
    public int PenWuTime { get; set; }
}

public class CreateUpdateEwcClientDto
{
    public Guid? TenantId { get; set; }
    public string Name { get; set; }
    public string DeviceNo { get; set; }
}

public class EwcClientAlertDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public EwcNodeTypeEnum NodeType { get; set; }
    public int AlertLevel { get; set; }
    public double AlertValue { get; set; }
}

public class CreateUpdateEwcClientAlertDto
{
    public Guid ClientId { get; set; }
    public EwcNodeTypeEnum NodeType { get; set; }
    public int AlertLevel { get; set; }
    public double AlertValue { get; set; }
}
