using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to one character's battle UI objects for other scripts to use. Its Unity
/// callbacks are empty.
/// </summary>
public class UIComponent : MonoBehaviour
{
    public GameObject HP;
    public GameObject Barrier;

    public Text HPText;

    public BattleChar MybChar;

    public GameObject CharImage;
    public Animator CharAni;
    public Shake CharShake;
    public CharShader Charshader;
    public GameObject EnemyUIObject;

    public GameObject BuffLayOut;
    public Image MyTurn;
    public Image MyTurnLine;
    public Animator BasicSkillCanvas;

    void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
