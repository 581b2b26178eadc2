/*
 * Transform helper that destroys all children of a transform.
 */
using System;
using UnityEngine;

public static class ExtensionMethods
{
    public static void DestroyChildren(this Transform root)
    {
        // Destroy is deferred to the end of the frame, so enumerating children while destroying
        // them does not skip any, and they remain present until then.
        foreach (Transform child in root) UnityEngine.Object.Destroy(child.gameObject);
    }
}
