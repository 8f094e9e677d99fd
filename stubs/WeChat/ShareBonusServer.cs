// Stand-in for the game server's share-bonus figures; no network.
using System.Collections.Generic;

namespace WeXin
{
    /// <summary>
    /// What the server holds for the share bonus: the whole network's earnings in yuan, the parts
    /// made today and the ranking (player ID, parts held). The player's own parts are not here.
    /// </summary>
    public class ShareBonusServer
    {
        public static ShareBonusServer Instance = new ShareBonusServer();

        public float YesterdayAllEarn = 2860f;
        public float HistoryAllEarn = 45210f;
        public float TodayAllEarn = 3150f;
        public int TodayCreatParts = 12;

        public List<(string ID, int Parts)> Ranking = new List<(string ID, int Parts)>
        {
            ("10352871", 36),
            ("10218546", 31),
            ("10693027", 27),
            ("10047719", 22),
            ("10881362", 18),
            ("10530498", 15),
            ("10176625", 11),
            ("10764180", 8),
        };
    }
}
