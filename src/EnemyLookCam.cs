using UnityEngine;

public class EnemyLookCam : MonoBehaviour
{
    public static GameObject MCamera;
    public BattleEnemy MYBattle;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(MCamera == null)
        {
            MCamera = Camera.main.gameObject;
        }
        // Faces the camera's direction instead of its position, so every billboard stays parallel
        // to the view.
        transform.LookAt(transform.position + MCamera.transform.rotation * Vector3.forward, MCamera.transform.rotation * Vector3.up);
        // Clearing the x rotation keeps the sprite upright when the camera tilts.
        transform.localRotation = Quaternion.Euler(0, transform.localRotation.eulerAngles.y,transform.localRotation.eulerAngles.z);

    }

}
