using UnityEngine;
using DG.Tweening;

/// <summary>
/// Quản lý súng bắn
/// </summary>
public class Gun : MonoBehaviour
{
    /// <summary>
    /// Hiệu ứng viên đạn
    /// </summary>
    public ParticleSystem particle;

    /// <summary>
    /// Vị trí đầu của viên đạn
    /// </summary>
    Transform point;

    /// <summary>
    /// Camera Limit
    /// </summary>
    float limit;

    /// <summary>
    /// Rigibody của script
    /// </summary>
    Rigidbody mRigidbody;

    /// <summary>
    /// Chương trình bắt đầu, khởi tạo dữ liệu
    /// </summary>
    void Awake()
    {
        gameObject.AddComponent<GunCollider>();
        point = transform.Find("Point");
        // The object must already carry a Rigidbody, since the next lines use it.
        mRigidbody = GetComponent<Rigidbody>();
        // Kinematic, so physics never moves it; only SetPosition and SetRotation place the gun.
        mRigidbody.isKinematic = true;
        mRigidbody.useGravity = false;
    }

    /// <summary>
    /// Lấy Rigibody của script
    /// </summary>
    public Rigidbody GetRigidbody()
    {
        return mRigidbody;
    }

    /// <summary>
    /// Bỏ Rigibody của script
    /// </summary>
    public void RemoveRigidbody()
    {
        // Unity removes the component at the end of the frame, not immediately.
        Destroy(mRigidbody);
    }

    /// <summary>
    /// Lấy giá trị camera limit
    /// </summary>
    void Start()
    {
        limit = CameraManager.Instance.GetLimitX();
    }

    /// <summary>
    /// Sung bắn
    /// </summary>
    public void Shoot()
    {
        // Strict bounds, so a muzzle exactly at ±limit does not fire. Until Start sets limit it is
        // 0, and nothing plays.
        if (point.transform.position.x > -limit && point.position.x < limit)
            particle.Play();
    }

    /// <summary>
    /// Vị trí súng
    /// </summary>
    /// <param name="pos">Vector3</param>
    public void SetPosition(Vector3 pos)
    {
        this.transform.position = pos;
    }

    /// <summary>
    /// Góc xoay súng
    /// </summary>
    /// <param name="rotation">Quaternion</param>
    public void SetRotation(Quaternion rotation)
    {
        this.transform.rotation = rotation;
    }
}
