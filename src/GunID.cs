/// <summary>
/// Names each gun; the trailing Count equals eight, the number of guns.
/// </summary>
[System.Serializable]
public enum GunID
{
    NagantM1895,
    BerettaM9,
    Kar98K,
    M16A4,
    AKM,
    M16A4Gold,
    UMP9,
    M249,

    Count
}
