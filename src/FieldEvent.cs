/*
 * Field event base; EffectActive is an empty hook subclasses may override.
 */
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class FieldEvent
{
    public EventObject MyEventObject;
    public ObjectDialog ODialog;
    public bool isUseless;

    public virtual void EffectActive()
    {
    }
}
