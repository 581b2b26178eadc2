/*
 * Escape closes the MainOption scene and clears UIManager.MainOptionOut, while the fourth button
 * is forced non-interactable every frame.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MainOptionMenu : MonoBehaviour
{
    public List<OptionButton> Buttons;
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.UnloadSceneAsync("MainOption");
            UIManager.MainOptionOut = false;
        }
        Buttons[3].Interactable = false;
    }
}
