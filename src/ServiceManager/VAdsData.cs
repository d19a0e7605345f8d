/*
 * Declares sixteen integer DataFields, all defaulting to 0, in four groups: normal, bonus, total
 * normal and total bonus. Each group has one field per network, in the order unityads, adcolony,
 * vungle, supersonicads. DataFileds lists them group by group in that same order, so code can
 * handle the whole set in bulk.
 */
using BiHub.Data;

namespace ServiceManager
{
    public class VAdsData
    {
        /// <summary>
        /// The key string is what names each value, not the member name. For example,
        /// NormalSupperSonicAds maps to normal_supersonicads.
        /// </summary>
        public static readonly DataField NormalUnityAds = new DataField("normal_unityads", 0, false);
        public static readonly DataField NormalAdcolony = new DataField("normal_adcolony", 0, false);
        public static readonly DataField NormalVungle = new DataField("normal_vungle", 0, false);
        public static readonly DataField NormalSupperSonicAds = new DataField("normal_supersonicads", 0, false);

        /// <summary>
        /// Member names in this group vary in spelling (BonusAdColony, BonusAdVungle), but the keys
        /// follow the bonus_network pattern.
        /// </summary>
        public static readonly DataField BonusUnityAds = new DataField("bonus_unityads", 0, false);
        public static readonly DataField BonusAdColony = new DataField("bonus_adcolony", 0, false);
        public static readonly DataField BonusAdVungle = new DataField("bonus_vungle", 0, false);
        public static readonly DataField BonusSupperSonicAds = new DataField("bonus_supersonicads", 0, false);

        /// <summary>
        /// The total groups use the same networks with a total_ prefix on the key.
        /// </summary>
        public static readonly DataField TotalNormalUnityAds = new DataField("total_normal_unityads", 0, false);
        public static readonly DataField TotalNormalAdcolony = new DataField("total_normal_adcolony", 0, false);
        public static readonly DataField TotalNormalVungle = new DataField("total_normal_vungle", 0, false);
        public static readonly DataField TotalNormalSupperSonicAds = new DataField("total_normal_supersonicads", 0, false);

        public static readonly DataField TotalBonusUnityAds = new DataField("total_bonus_unityads", 0, false);
        public static readonly DataField TotalBonusAdColony = new DataField("total_bonus_adcolony", 0, false);
        public static readonly DataField TotalBonusAdVungle = new DataField("total_bonus_vungle", 0, false);
        public static readonly DataField TotalBonusSupperSonicAds = new DataField("total_bonus_supersonicads", 0, false);

        /// <summary>
        /// Code that walks this array by index sees normal at 0 to 3, bonus at 4 to 7, total normal
        /// at 8 to 11 and total bonus at 12 to 15, each group in the same network order.
        /// </summary>
        public static readonly DataField[] DataFileds =
        {
            NormalUnityAds, NormalAdcolony, NormalVungle, NormalSupperSonicAds,
            BonusUnityAds, BonusAdColony, BonusAdVungle, BonusSupperSonicAds,
            TotalNormalUnityAds, TotalNormalAdcolony, TotalNormalVungle, TotalNormalSupperSonicAds,
            TotalBonusUnityAds, TotalBonusAdColony, TotalBonusAdVungle, TotalBonusSupperSonicAds
        };
    }
}
