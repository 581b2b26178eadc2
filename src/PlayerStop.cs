/*
 * Freezes the field player while this component is active: Update and FixedUpdate both call Stop
 * if the controller is still enabled, then disable it, and optionally set the camera Animator's
 * Blur flag. Update also raises the static IsUsing and CanstatOpen flags, which nothing here
 * resets. When CanStatOpen is set, Update handles the Tab stat key itself, since the disabled
 * controller no longer does.
 */
using UnityEngine;

public class PlayerStop : MonoBehaviour
{
    public bool Blur;
    public bool CanStatOpen;
    public static bool IsUsing;
    public static bool CanstatOpen;
    void Start()
    {
        
    }
    private void FixedUpdate()
    {
        if (FieldSystem.instance != null)
        {
            if (FieldSystem.instance.Playercontrol.enabled)
            {
                FieldSystem.instance.Playercontrol.Stop();
            }
            FieldSystem.instance.Playercontrol.enabled = false;
            if (Blur)
            {
                FieldSystem.instance.MainCamera.GetComponent<Animator>().SetBool("Blur", true);
            }
        }
    }
    private void Update()
    {
        IsUsing = true;
        if (CanStatOpen)
        {
            CanstatOpen = true;
            if (BattleSystem.instance == null)
            {
                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    UIManager.CharstatOpen();
                }
            }
        }
        if(FieldSystem.instance != null)
        {
            if (FieldSystem.instance.Playercontrol.enabled)
            {
                FieldSystem.instance.Playercontrol.Stop();
            }
            FieldSystem.instance.Playercontrol.enabled = false;
            if (Blur)
            {
                FieldSystem.instance.MainCamera.GetComponent<Animator>().SetBool("Blur", true);
            }
        }
    }
}
