// Stand-in for ABP's AbpUi localization resource type (not served by the registry).
namespace Localization.Resources.AbpUi;

public class AbpUiResource
{
}
