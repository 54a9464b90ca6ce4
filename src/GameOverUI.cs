/*
 * When the game over panel appears, reports a failed level and a "Game over" analytics event.
 */
using UnityEngine;

public class GameOverUI : BaseUI
{
    void OnEnable()
    {
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GameFailPanel();
            IntegrationManager.Instance.UpdateAnalytics("Game over");
        }
    }
}
