/*
 * Six side values numbered 0 to 5 in declared order, top through vertical.
 */
namespace Balloon
{
    public enum sdSide
    {
        sd_top,
        sd_left,
        sd_bottom,
        sd_right,
        sd_horizontal,
        sd_vertical
    }
}
