using UnityEngine;

/// <summary>
/// The showcase behind the main panel: the picked gun's model, firing it while the screen is held,
/// and the backgrounds.
/// </summary>
public class ModelManager : MonoBehaviour
{
    public static ModelManager Instance;

    private Transform backgrounds;
    private int bgIndex = -1;

    private DBGun dbGun;
    private Gun gun;
    private bool shooting;
    private float nextShot;

    void Awake()
    {
        Instance = this;
        backgrounds = transform.Find("BGs");
    }

    public void CreateGun(DBGun dbGun)
    {
        if (gun != null)
        {
            Destroy(gun.gameObject);
        }
        this.dbGun = dbGun;
        GameObject model = Instantiate(Resources.Load("Models/" + dbGun.prefab)) as GameObject;
        model.transform.SetParent(transform, false);
        // Rotate itself stops with GameDebug's SHOW_NO_ROTATE.
        model.AddComponent<Rotate>();
        gun = model.GetComponent<Gun>();
    }

    public void Shoot()
    {
        shooting = true;
        nextShot = 0;
    }

    public void Stop()
    {
        shooting = false;
    }

    void Update()
    {
        if (!shooting)
            return;
        nextShot -= Time.deltaTime;
        if (nextShot <= 0)
        {
            nextShot += dbGun.fireTime;
            gun.Shoot();
            MyGame.soundManager.playSound(dbGun.audioShoot);
        }
    }

    /// <summary>
    /// Shows the next background in turn.
    /// </summary>
    public void ChangeBG()
    {
        bgIndex = (bgIndex + 1) % backgrounds.childCount;
        for (int i = 0; i < backgrounds.childCount; i++)
        {
            backgrounds.GetChild(i).gameObject.SetActive(i == bgIndex);
        }
    }
}
