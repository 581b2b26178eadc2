/*
 * Holds a wave's enemy objects, plus a turn value and a flag for waves two and three.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaveData
{
    public List<GameObject> EnemyWaveObject = new List<GameObject>();
    public int wave2turn = 0;
    public int wave3turn = 0;

    public bool wave2out = false;
    public bool wave3out = false;
}
