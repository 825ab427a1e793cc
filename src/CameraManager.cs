using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public static CameraManager Instance;

    private Camera mCamera;

    void Awake()
    {
        Instance = this;
        mCamera = GetComponent<Camera>();
    }

    /// <summary>
    /// Half the view's width in world units.
    /// </summary>
    public float GetLimitX()
    {
        return mCamera.orthographicSize * mCamera.aspect;
    }

    /// <summary>
    /// Half the view's height in world units.
    /// </summary>
    public float GetLimitY()
    {
        return mCamera.orthographicSize;
    }
}
