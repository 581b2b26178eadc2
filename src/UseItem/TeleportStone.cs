/*
 * Field item that teleports the player to a map position with a light effect. Use starts UseEffect
 * on FieldSystem. UseEffect fades a teleport effect at the old spot and moves the destination off
 * event, store and boss tiles. It then moves the player, updates StageSystem's position and plays
 * a second effect on arrival.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using I2.Loc;

namespace UseItem {
    public class TeleportStone : UseitemBase {
        /// <summary>
        /// When true, FindHiddenWall runs after arrival.
        /// </summary>
        public bool Random;
        public TeleportStone() {
        }

        public IEnumerator UseEffect(Vector2 MapPos) {
            FieldSystem.instance.MiniMap.MapMode = false;
            FieldSystem.instance.TopWindow.SetActive(false);
            GameObject Temp = UnityEngine.Object.Instantiate<GameObject>(StageSystem.instance.TeleportEffect);
            Temp.transform.position = FieldSystem.instance.Player.transform.position;
            Temp.GetComponentInChildren<DLight>().Radius = 9f;
            // Refreshes sight on the tile being left, before the player moves.
            FieldSystem.instance.MiniMap.MapImages[(int)StageSystem.instance.PlayerPos.x, (int)StageSystem.instance.PlayerPos.y].SightUpdate(true, false);
            yield return new WaitForSeconds(0.05f);
            Temp.GetComponentInChildren<DLight>().smoothtime = 0.8f;
            Temp.GetComponentInChildren<DLight>().LightOn = false;
            yield return new WaitForSeconds(0.1f);
            // Event and store tiles decrease the destination y by one. The boss check then runs on
            // the shifted tile and subtracts two from x. Example: a store at (4,6) becomes (4,5),
            // and if (4,5) is a boss tile, the player lands on (2,5).
            if (StageSystem.instance.Map.MapObject[(int)MapPos.x, (int)MapPos.y].Info.Type is TileTypes.ItemEvent || StageSystem.instance.Map.MapObject[(int)MapPos.x, (int)MapPos.y].Info.Type is TileTypes.BlockEvent || StageSystem.instance.Map.MapObject[(int)MapPos.x, (int)MapPos.y].Info.Type is TileTypes.Store)
                --MapPos.y;
            if (StageSystem.instance.Map.MapObject[(int)MapPos.x, (int)MapPos.y].Info.Type is TileTypes.Boss)
                MapPos.x -= 2f;
            // The transform moves before PlayerPos and UpdateMove, so StageSystem works from the
            // final tile.
            FieldSystem.instance.Player.transform.position = StageSystem.instance.Map.MapObject[(int)MapPos.x, (int)MapPos.y].TileObject.transform.position;
            StageSystem.instance.PlayerPos = MapPos;
            StageSystem.instance.UpdateMove();
            GameObject t2 = UnityEngine.Object.Instantiate<GameObject>(StageSystem.instance.TeleportEffect);
            t2.transform.position = FieldSystem.instance.Player.transform.position;
            if (StageSystem.instance.StageEffect != null && StageSystem.instance.StageEffect.GetComponent<FieldEffect>() != null)
                StageSystem.instance.StageEffect.GetComponent<FieldEffect>().teleport();
            if (this.Random)
                StageSystem.instance.FindHiddenWall();
            yield return null;
        }

        public override void Use(Vector2 MapPos) {
            // UseEffect yields WaitForSeconds, so it has to run as a coroutine on a MonoBehaviour,
            // and FieldSystem hosts it.
            FieldSystem.instance.StartCoroutine(UseEffect(MapPos));
        }
    }
}
