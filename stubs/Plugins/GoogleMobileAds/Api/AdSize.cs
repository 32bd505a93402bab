// Stand-in for the mobile ads plug-in's AdSize, which the ad client interfaces name; nothing calls
// any member of it.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
