/*
 * Runs a round. Play builds the gun model from the DBGun given to SetData, which must come first,
 * and hands it to GunController and PropManager. Update then tracks the gun's highest point and
 * calls End when the gun sinks too far below it. End stops the controller and the props, saves any
 * new best, and opens the finish popup. Reset destroys the model and zeroes the score, and the two
 * callbacks report a new whole-number score and a new best.
 */
using gungame;
using NetEngine;
using UnityEngine;

/// <summary>
/// Runs a round with the set gun: the score is the height reached, and the round ends when the gun
/// falls out of the view, which keeps the highest point at its centre.
/// </summary>
public class PlayManager : MonoBehaviour
{
    public static PlayManager Instance;

    private GunController gunController;

    private DBGun dbGun;
    private Gun gun;
    private bool playing;
    private float height;
    private int score;

    private System.Action<int> onUpdateScore;
    private System.Action onUpdateScoreMax;

    void Awake()
    {
        Instance = this;
        gunController = GetComponent<GunController>();
    }

    public void SetData(DBGun dbGun)
    {
        this.dbGun = dbGun;
        gunController.SetData(dbGun);
    }

    public void Play()
    {
        GameObject model = Instantiate(Resources.Load("Models/" + dbGun.prefab)) as GameObject;
        model.transform.SetParent(transform, false);
        gun = model.GetComponent<Gun>();

        gunController.Play(gun);
        PropManager.Instance.Play(gun.transform);
        height = 0;
        score = 0;
        playing = true;
    }

    void Update()
    {
        if (!playing)
            return;

        float y = gun.transform.position.y;
        if (y > height)
        {
            height = y;
            // The score is the height truncated to whole units, so it only changes past the next
            // integer: going from 3.2 to 3.7 keeps score 3 and fires no callback.
            if ((int)height > score)
            {
                score = (int)height;
                if (onUpdateScore != null)
                    onUpdateScore(score);
            }
        }
        // The round ends once the gun is more than GetLimitY, half the view's height, below its
        // highest point: with an orthographic size of 5 and a best of 12, it ends below y = 7.
        if (y < height - CameraManager.Instance.GetLimitY())
        {
            End();
        }
    }

    /// <summary>
    /// A new best goes into the player's data and to the server before the finish popup shows.
    /// </summary>
    private void End()
    {
        playing = false;
        gunController.Stop();
        PropManager.Instance.Clear();

        // The signed-in player's data is updated in place, so the new best holds locally even
        // though the upload's reply is ignored.
        PlayerData data = PlayerManager.Instance.SelfInfo.d_userData;
        if (score > data.score)
        {
            data.score = score;
            // The upload key is the name MemberInfoGetting takes from the score member; no success
            // or fail callbacks are passed.
            var scoreName = MemberInfoGetting.GetMemberName(() => PlayerManager.Instance.SelfInfo.d_userData.score);
            string[] key = { scoreName };
            string[] value = { score + "" };
            Messager.Instance.RoleUploadKVChip(key, value, null, null);
            if (onUpdateScoreMax != null)
                onUpdateScoreMax();
        }
        MyGame.uiManager.ShowPopup(UIConst.POPUP_FINISH);
    }

    public void Reset()
    {
        // Unlike End, Reset leaves GunController and PropManager as they are and only fires
        // onUpdateScore with 0.
        playing = false;
        if (gun != null)
        {
            Destroy(gun.gameObject);
        }
        height = 0;
        score = 0;
        if (onUpdateScore != null)
            onUpdateScore(score);
    }

    public int GetScore()
    {
        return score;
    }

    public GunController GetGunController()
    {
        return gunController;
    }

    public void SetUpdateScoreEvent(System.Action<int> callback)
    {
        onUpdateScore = callback;
    }

    public void SetOnUpdateScoreMaxEvent(System.Action callback)
    {
        onUpdateScoreMax = callback;
    }
}
