// A plain stand-in for the Unity engine's tilemaps that the scripts in src/ call, not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Tilemaps;

public class TileBase : Object
{
}

public class Tilemap : Component
{
    readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();

    // The smallest block that covers every tile set.
    public BoundsInt cellBounds
    {
        get
        {
            Vector3Int min = new Vector3Int(tiles.Keys.Min(p => p.x), tiles.Keys.Min(p => p.y), 0);
            return new BoundsInt { position = min, size = new Vector3Int(tiles.Keys.Max(p => p.x) - min.x + 1, tiles.Keys.Max(p => p.y) - min.y + 1, 1) };
        }
    }

    public void SetTile(Vector3Int position, TileBase tile)
    {
        tiles[position] = tile;
    }

    // The block's tiles, x fastest, with null for empty cells.
    public TileBase[] GetTilesBlock(BoundsInt bounds)
    {
        TileBase[] block = new TileBase[bounds.size.x * bounds.size.y];
        for (int y = 0; y < bounds.size.y; y++)
        {
            for (int x = 0; x < bounds.size.x; x++)
            {
                tiles.TryGetValue(new Vector3Int(bounds.position.x + x, bounds.position.y + y, 0), out block[x + y * bounds.size.x]);
            }
        }
        return block;
    }
}
