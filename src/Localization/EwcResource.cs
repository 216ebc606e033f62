/*
 * Empty marker type that keys the module's localization texts.
 */
namespace Zalvotia.Ics.Ewc.Localization;

public class EwcResource
{
}
