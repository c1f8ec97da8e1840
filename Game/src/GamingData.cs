/*
 * Holds the local player's identity and the per-match results, such as kills, rewards, rank, exp
 * and revive count. The holder is a lazily created singleton component on its own GameObject, and
 * Init resets the match fields at the start of each game.
 */
using UnityEngine;

public class GamingData : MonoBehaviour
{
    private static GamingData instance;
    /// <summary>
    /// Creates a "GamingData" GameObject on first access; later reads return the stored component.
    /// </summary>
    public static GamingData Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("GamingData");
                instance = go.AddComponent<GamingData>();
            }
            return instance;
        }
    }

    public string LocalName = string.Empty;
    public int LocalID = 1;
    public int CameraInitY = 15;

    public string killByWhicjEntity;
    public int localKillNum;
    public int rewardMoney;
    public int rewardDiamond;
    public int rank = 1;
    public float totalExp;
    public int reviveCount;
    public bool doubleReward = false;

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Resets only the per-match fields. LocalName, CameraInitY and doubleReward keep their values
    /// across matches.
    /// </summary>
    public void Init()
    {
        LocalID = 1;
        killByWhicjEntity = string.Empty;
        localKillNum = 0;
        rewardMoney = 0;
        rewardDiamond = 0;
        rank = 1;
        totalExp = 0;
        reviveCount = 0;
    }
}
