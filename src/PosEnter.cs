/*
 * When a collider tagged PlayerC enters a hex whose tile type has no FogWall, records that tile as
 * the player's stage position and calls UpdateMove.
 */
using UnityEngine;

public class PosEnter : MonoBehaviour
{
    public HexTile Hex;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "PlayerC" && !Hex.Tile.Info.Type.FogWall)
        {
            StageSystem.instance.PlayerPos = Hex.Tile.Pos;
            StageSystem.instance.UpdateMove();
        }
    }
}
