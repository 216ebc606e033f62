/*
 * Values start at 1, so an unset NodeType of 0 matches no member.
 */
namespace Zalvotia.Ics.Ewc;

public enum EwcNodeTypeEnum
{
    Pm25 = 1,
    Pm10 = 2,
    Noise = 3
}
