/*
 * Serializable data tables loaded together as one ScriptableObject asset: a string table, game
 * constants, currencies and gun stats.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameDB : ScriptableObject
{
    public string[] strTable;
    public List<DBGameConst> DBGameConsts;
    public List<DBCurrency> DBCurrencys;
    /// <summary>
    /// GunData takes this list as its whole gun catalogue, and each entry's price is what Buy
    /// checks against the coin balance.
    /// </summary>
    public List<DBGun> DBGus;

}
[System.Serializable]
public class DBGameConst
{
    public int INITIAL_COIN;
    public int INITIAL_GEM;
}
[System.Serializable]
public class DBCurrency
{
    public CurrencyID id;
    public STR name;
    public string icon;
}
[System.Serializable]
public class DBGun
{
    public GunID id;
    public string icon;
    public STR name;
    public string prefab;
    public float force;
    public float stability;
    public float rotateSpeed;
    public float fireTime;
    public float animSpeed;
    public int ammo;
    public int weight;
    public int fireRate;
    public string audioShoot;
    public int price;
}
