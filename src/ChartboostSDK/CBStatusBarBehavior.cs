/*
 * Three status bar handling options for the Chartboost SDK, numbered zero to two.
 */
namespace ChartboostSDK
{
    public enum CBStatusBarBehavior
    {
        Ignore = 0,
        RespectButtons = 1,
        Respect = 2,
    }
}
