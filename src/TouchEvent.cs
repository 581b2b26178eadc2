/*
 * Component holding an inspector-set UnityEvent; it never invokes that event itself.
 */
using UnityEngine;
using UnityEngine.Events;

public class TouchEvent : MonoBehaviour
{
    public UnityEvent TargetEvent;
}
