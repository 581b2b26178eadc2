/*
 * Pressing F3 restarts ArkviewAni on layer 0 from its beginning.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TraillerArkview : MonoBehaviour
{
    public Animator ani;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F3))
        {
            ani.Play("ArkviewAni", 0, 0f);
        }
    }
}
