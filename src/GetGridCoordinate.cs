/*
 * Logs, every frame, the grid cell under the mouse, found where the camera's ray meets the z = 0
 * plane.
 */
using UnityEngine;

public class GetGridCoordinate : MonoBehaviour
{
    public Grid grid;
    Ray ray;

    // Update is called once per frame
    void Update()
    {
        GetCoordinates();
    }

    void GetCoordinates()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Ray length to the z = 0 plane: origin z -10 with direction z 1 gives 10.
        float distance = -ray.origin.z / ray.direction.z;
        Vector3 position = ray.GetPoint(distance);

        Vector3Int gridPos = grid.WorldToCell(position);
        Debug.Log("Grid " + gridPos);
    }
}
