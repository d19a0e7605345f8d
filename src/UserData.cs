/*
 * Declares the DataField entries for user data and lists them in DataFields. Rated takes its
 * default from UniRate.Instance.ratedThisVersion when the static fields initialize. DataFields
 * must stay below the four fields, because static initializers run in textual order.
 */
using UnityEngine;

public class UserData : ServiceManager.BaseUserData
{
    public static readonly DataField Email = new DataField("email", string.Empty);

    public static readonly DataField Rated = new DataField("rated", UniRate.Instance.ratedThisVersion);

    public static readonly DataField IsRemoveAds = new DataField("is_remove_ads", false);

    public static readonly DataField PromoShowedDay = new DataField("promo_show_day", string.Empty);

    public static DataField[] DataFields = new DataField[] {
        Email,
        Rated,
        IsRemoveAds,
        PromoShowedDay,
    };
}
