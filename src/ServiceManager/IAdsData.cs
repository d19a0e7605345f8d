/*
 * Defines two DataField counters, iadmob_count and ichartboost_count, each defaulting to 0, that
 * IAdsUtil.IncreaseIAdsCount increments; DataFileds groups both.
 */
using BiHub.Data;

namespace ServiceManager
{
    public class IAdsData
    {
          public static readonly DataField IAdmobCount = new DataField("iadmob_count", 0, false);
          public static readonly DataField IChartBoostCount = new DataField("ichartboost_count", 0, false);

          public static readonly DataField[] DataFileds =
          {
              IAdmobCount, IChartBoostCount
          };
    }
}
