/// <summary>
/// Keys for display strings, covering currency names, gun names, stat labels and menu or message
/// texts; NONE holds zero, the default value.
/// </summary>
[System.Serializable]
public enum STR
{
    /* Do not remove this string */
    NONE,
    /* Your added strings */
    CURRENCY_COIN,
    CURRENCY_GEM,
    CURRENCY_MONEY,

    Kar98K,
    AKM,
    BerettaM9,
    M16A4,
    M249,
    NagantM1895,
    UMP9,
    WaterGun,
    M16A4Gold,

    AMMO,
    WEIGHT,
    FIRE_RATE,
    BEST_SCORE,

    PLAY,
    LOGIN,
    INSUFFICIENT_GOLD,
    NO_ADS,
    START,
    ENTER_YOUR_NAME,
    WINNER,
    GUIDE,
}
