// The walk grid of customers and chefs: node id = row * Common.sizeMapX + column, row 0 at the bottom.
using System.Collections.Generic;
using UnityEngine;

public class Map : Singleton<Map>
{
    public List<Vector2> LstNodePostion = new List<Vector2>();

    protected override void Awake()
    {
        base.Awake();
        LstNodePostion.Clear();
        for (int y = 0; y < Common.sizeMapY; y++)
        {
            for (int x = 0; x < Common.sizeMapX; x++)
            {
                LstNodePostion.Add(new Vector2(Common.posX + x * Common.sizeWidth, Common.posY + y * Common.sizeHeight));
            }
        }
    }
}
