/*
 * A selection marker that eases toward TargetPos each frame and forwards keyboard input to the
 * object it points at. TargetSelects creates it and calls Init to place it, or NewPos to move it.
 * NewPos also moves the marker between the ally UI root and the 3D root when the target's side
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetSelect : MonoBehaviour
{
    Vector3 CF;
    public Vector3 TargetPos;

    Transform NowParant;

    /// <summary>
    /// Starts true, so the first NewPos call for an ally target keeps the current parent.
    /// </summary>
    bool saveally = true;

    public MonoBehaviour MainScript;

    // Start is called before the first frame update
    void Start()
    {
        NowParant = gameObject.transform.parent;
    }

    // Update is called once per frame
    void Update()
    {
        // The 0.07-second smooth time makes the marker glide rather than snap. Init sets the
        // position and the target together, so a new marker starts in place.
        transform.position = Vector3.SmoothDamp(transform.position, TargetPos, ref CF, 0.07f);

        // Outside battle, the marker removes itself once field target selection ends.
        if (FieldSystem.instance != null && BattleSystem.instance == null)
        {
            if (!FieldSystem.instance.TargetSelecting)
            {
                Destroy(gameObject);
            }
        }

        if (FieldSystem.instance != null)
        {
            if (FieldSystem.instance.TargetSelecting)
            {
                // Applied after SmoothDamp, so the z value stays flat while the field selection is
                // active.
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
            }
        }

        if (MainScript != null)
        {
            // SendMessage with DontRequireReceiver lets MainScript be any component. Components
            // without Click, RightMove or LeftMove simply ignore the key.
            if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Space))
            {
                MainScript.SendMessage("Click", SendMessageOptions.DontRequireReceiver);
                ToolTipWindow.ToolTipDestroy();
            }
            if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                MainScript.SendMessage("RightMove", SendMessageOptions.DontRequireReceiver);
            }
            if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
            {
                MainScript.SendMessage("LeftMove", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void Init(Vector3 Pos, bool Ally, MonoBehaviour MainScrip)
    {
        transform.position = Pos;
        TargetPos = Pos;
        MainScript = MainScrip;
    }

    public void NewPos(Vector3 Pos, bool Ally, MonoBehaviour MainScrip)
    {
        MainScript = MainScrip;
        TargetPos = Pos;

        if (saveally != Ally)
        {
            if (Ally)
            {
                gameObject.transform.SetParent(TargetSelects.ThisObject.transform);
            }
            else
            {
                gameObject.transform.SetParent(TargetSelects.TargetSelect3D.transform);
            }
            saveally = Ally;
            Misc.UIInit(gameObject);
        }
    }
}
