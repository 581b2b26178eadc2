/*
 * Holds one lazily created, shared list of disposable callbacks so that everything added to it can
 * later be disposed together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CallbackManager
{
    private static CallbackManager instance = null;
    private List<IDisposable> callbackList = new List<IDisposable>();

    public static CallbackManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CallbackManager();
            }
            return instance;
        }
    }

    public void Add(IDisposable callback)
    {
        this.callbackList.Add(callback);
    }

    public void Clear()
    {
        // Disposes the entries in the order they were added and then empties the list, so calling
        // Clear again on the empty list does nothing.
        for (int i = 0; i < callbackList.Count; i++)
        {
            callbackList[i].Dispose();
            callbackList[i] = null;
        }

        this.callbackList.Clear();
    }
}
