// Stand-in for the UC channel's settings class UCConfig (namespace lornetra.resource, as RechargeBroad
// imports it): the server id that UC assigns to the game's server. Not had here: 0.
namespace lornetra.resource
{
    public static class UCConfig
    {
        public static int serverid = 0;
    }
}
