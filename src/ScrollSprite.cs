/*
 * A serializable pair that ties a string key to a Unity sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrollSprite
{
    public string key;

    public Sprite sprite;

    public ScrollSprite(string K, Sprite sp)
    {
        this.key = K;
        this.sprite = sp;
    }
}
