/*
 * Picks a random interior cell for an objective tile and retries until it is far enough from every
 * event tile; Add then installs a new Objective there and registers the cell. Other objectives and
 * the start need more than (width + height) / 5 distance, and other event tiles more than 3.
 */
using UnityEngine;

namespace TileTypes 
{ 
    public class Objective : TileType
    {
        public Objective() : base()
        {
 
           
        }


        public override Color DebugColor()
        {
            return Color.yellow;
        }

        public override Vector2 PosSet(HexMap Map)
        {

            int Count = 0;
            int St_Count = 0;
            while (true)
            {

                // Every 20 failed tries shrinks the objective and start gap by one; for example, a
                // 30x30 map first needs more than 12, and after 40 failures more than 10.
                if (Count >= 20)
                {
                    St_Count = Count / 20;
                }

                int X = Random.Range(BorderSize, Map.MapObject.GetLength(0) - BorderSize);
                int Y = Random.Range(BorderSize, Map.MapObject.GetLength(1) - BorderSize);



                bool itsOk = true;


                for (int i = 0; i < Map.EventTileList.Count; i++)
                {
                    int NeedDis = 3;


                    if (Map.EventTileList[i].Info.Type is Objective || Map.EventTileList[i].Info.Type is TileTypes.Start)
                    {
                        NeedDis = ( Map.MapObject.GetLength(0) + Map.MapObject.GetLength(1)) / 5;
                        NeedDis -= St_Count;

                    }

                   

                    // There is no give-up count: the loop ends only when a candidate passes.
                    if (MapTile.Distance(new Vector2(X, Y), Map.EventTileList[i].Info.Pos) <= NeedDis)
                    {
                        itsOk = false;
                    }

                }




                if (itsOk)
                {
                    return new Vector2(X, Y);
                }


                Count++;
            }





        }

        public override void Add(ref HexMap Map, Vector2 Pos)
        {
            Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Objective();
            Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
        }
    }
}
