/*
 * Holds an enemy's anchor transforms and clip; EnemyUI follows the UI anchor.
 */
using UnityEngine;

public class EnemyCustom : MonoBehaviour
{
    public Transform Head;
    public Transform Center;
    public Transform UI;
    public AnimationClip Animation;
}
