/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using GameDataEditor;
using UnityEngine;

public class AutoEnemyAlign : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
