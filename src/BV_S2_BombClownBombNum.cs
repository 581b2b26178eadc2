/*
 * Battle-wide bomb state: BombCharNum rotates which ally gets the next bomb, and CrowdSound gates
 * the kill cheer.
 */
using GameDataEditor;
using UnityEngine;

public class BV_S2_BombClownBombNum
{
    public int BombCharNum;
    public bool CrowdSound;

    public BV_S2_BombClownBombNum()
    {
        this.BombCharNum = 0;
    }
}
