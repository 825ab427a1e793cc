using gungame;
using UnityEngine;

/// <summary>
/// Flies the round's gun: a tap fires it while ammo is left, the recoil kicks it up and to the side
/// it leans to and turns it, and gravity brings it down. The gun is kinematic: only Gun.SetPosition
/// and SetRotation place it.
/// </summary>
public class GunController : MonoBehaviour
{
    private const float GRAVITY = 9.8f;

    private DBGun dbGun;
    private Gun gun;
    private int ammo;
    private Vector3 position;
    private Vector3 velocity;
    private float angle;
    private float angularSpeed;

    private System.Action<int> onMinusAmmo;

    public void SetData(DBGun dbGun)
    {
        this.dbGun = dbGun;
    }

    public void Play(Gun gun)
    {
        this.gun = gun;
        ammo = dbGun.ammo;
        position = Vector3.zero;
        velocity = Vector3.zero;
        angle = 0;
        angularSpeed = 0;
    }

    public void Stop()
    {
        gun = null;
    }

    public int GetAmmoMax()
    {
        return dbGun.ammo;
    }

    public void SetOnMinusAmmo(System.Action<int> callback)
    {
        onMinusAmmo = callback;
    }

    public void Refill()
    {
        ammo = dbGun.ammo;
        if (onMinusAmmo != null)
            onMinusAmmo(ammo);
    }

    public void SpeedUp()
    {
        velocity.y = Mathf.Max(velocity.y, 0) + dbGun.force;
    }

    public void StopRise()
    {
        velocity.y = Mathf.Min(velocity.y, 0);
    }

    void Update()
    {
        if (gun == null)
            return;

        // Nothing moves or fires while time is frozen.
        if (Input.GetMouseButtonDown(0) && Time.timeScale > 0 && ammo > 0)
        {
            Fire();
        }

        float deltaTime = Time.deltaTime;
        velocity.y -= GRAVITY * deltaTime;
        position = position + velocity * deltaTime;
        float limit = CameraManager.Instance.GetLimitX();
        position.x = Mathf.Clamp(position.x, -limit, limit);
        angle += angularSpeed * deltaTime;

        gun.SetPosition(transform.position + position);
        gun.SetRotation(Quaternion.Euler(0, 0, angle));
    }

    private void Fire()
    {
        ammo--;
        if (onMinusAmmo != null)
            onMinusAmmo(ammo);
        gun.Shoot();
        MyGame.soundManager.playSound(dbGun.audioShoot);

        velocity = new Vector3(-Mathf.Sin(angle * Mathf.Deg2Rad) * dbGun.force, dbGun.force, 0);
        angularSpeed = dbGun.rotateSpeed;
    }
}
