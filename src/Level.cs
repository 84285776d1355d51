using UnityEngine;

public class Level : MonoBehaviour
{
    /// <summary>
    /// The chosen level and its name, kept for the stage and gameplay scenes.
    /// </summary>
    public static int value = 1;
    public static new string name;

    public int level;

    public void OnClick()
    {
        Controller.main.SoundButton();
        if (PlayerPrefs.HasKey("lvdmk" + level))
        {
            value = level;
            name = "Level " + level;
            Stage.total = 0;
            while (Resources.Load("Maps/Level " + level + "/map" + (Stage.total + 1)))
            {
                Stage.total++;
            }
            Controller.LoadStageScene();
        }
    }
}
