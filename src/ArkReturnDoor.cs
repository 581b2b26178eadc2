/*
 * In the tutorial demo stage this saves, unloads Field and fade-loads it again in single mode; in
 * other stages it returns to the ark and hides the next-stage object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArkReturnDoor : MonoBehaviour
{
    public void AckReturnDoor_Act()
    {
        if (StageSystem.instance.StageData.Key == GameDataEditor.GDEItemKeys.Stage_StageDemo_Tutorial)
        {
            SaveManager.savemanager.Save();
            SceneManager.UnloadSceneAsync("Field");
            StartCoroutine(LoadManager.Ins.LoadFade("Field", LoadSceneMode.Single));
        }
        else
        {
            FieldSystem.instance.ReturnArk();
            StageSystem.instance.DemoNextStage.SetActive(false);
        }
    }
}
