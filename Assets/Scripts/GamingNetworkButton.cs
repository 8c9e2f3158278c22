/*
 * Removes itself when leaderboards are off; otherwise a click opens the online leaderboards.
 */
using UnityEngine;

public class GamingNetworkButton : MonoBehaviour
{
    private void Awake()
    {
        if (!Common.isUsingLeaderboards)
        {
            Destroy(gameObject);
        }
    }

    private void OnClick()
    {
        GamingNetworkHandler.onlineAchievements.showLeaderboards();
    }
}
