/*
 * Routes from the loading scene on Start: a player who has not finished the tutorial goes to the
 * Tutorial scene, and otherwise the mode stored in Configuration selects the game scene. Scenes
 * load directly, so MenuHandler's history is not updated.
 */
using UnityEngine;
using Market;

public class MenuLoading : MonoBehaviour
{

    void Start()
    {
        if (!Configuration.GetInstance().TutorialComplete)
        {
            Application.LoadLevel("Tutorial");
        }
        else
        {
            switch (Configuration.GetInstance().Mode)
            {
                case ModeIds.Target:
                    {
                        Application.LoadLevel("Targets");
                    }
                    break;
                case ModeIds.Wall:
                    {
                        Application.LoadLevel("Wall");
                    }
                    break;
                // Penalty loads no scene, so the player stays here.
                case ModeIds.Penalty:
                    break;
                case ModeIds.TimeAttack:
                    {
                        Application.LoadLevel("Time Attack");
                    }
                    break;

                case ModeIds.Shootout:
                    {
                        Application.LoadLevel("Shootout");
                    }
                    break;

                // Any other mode, such as the Unknown value the tutorial button stores, falls back
                // to the mode menu.
                default:
                    {
                        Application.LoadLevel("Menu Modes");
                    }
                    break;
            }
        }
    }
}
