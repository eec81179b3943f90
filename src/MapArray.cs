/*
 * On start, copies the attached tilemap's cells into a flat TileData array. Cells whose tile name
 * contains "pipe" are marked passable, and all other cells, including empty ones, are marked
 * blocked.
 */
using UnityEngine;
using UnityEngine.Tilemaps;




public class MapArray : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Get the map created
        Tilemap tilemap = GetComponent<Tilemap>();

        // Set up the map array
        MapData map_data;
        // One entry per cell of the bounding box; bounds 4 wide and 3 high give 12 entries.
        map_data.map_size = tilemap.cellBounds.size.x * tilemap.cellBounds.size.y;
        map_data.map_array = new TileData[map_data.map_size];

        // Grab tiles to fill array
        TileBase[] tiles = tilemap.GetTilesBlock(tilemap.cellBounds);

        for (int x = 0; x < tilemap.cellBounds.size.x; ++x)
        {
            for (int y = 0; y < tilemap.cellBounds.size.y; ++y)
            {
                // Row-major index matching GetTilesBlock's x-first order: with bounds 4 wide, cell
                // (1, 2) maps to 1 + 2 * 4 = 9.
                map_data.map_array[x + y * tilemap.cellBounds.size.x].tile = tiles[x + y * tilemap.cellBounds.size.x];
                
                // The null check comes first because empty cells come back as null, and reading
                // name on them would throw.
                if (tiles[x + y * tilemap.cellBounds.size.x] != null && tiles[x + y * tilemap.cellBounds.size.x].name.Contains("pipe"))
                {
                    map_data.map_array[x + y * tilemap.cellBounds.size.x].can_move_through = true;
                }
                else
                {
                    map_data.map_array[x + y * tilemap.cellBounds.size.x].can_move_through = false;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/// <summary>
/// map_size equals the length of map_array, one slot per cell of the tilemap bounds.
/// </summary>
struct MapData
{
    public int map_size;
    public TileData[] map_array;

}

struct TileData
{
    public int move_direction;
    public bool can_move_through;
    public bool water_flowing;
    public TileBase tile;
}
