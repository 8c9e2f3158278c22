/*
 * Removes itself when leaderboards are off; otherwise a click opens the online achievements
 * screen.
 */
using UnityEngine;

public class AchievementsButton : MonoBehaviour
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
        GamingNetworkHandler.onlineAchievements.showAchievements();
    }
}
