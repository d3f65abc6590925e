/*
 * A snap point that, when called, moves each linked handler to the point index stored at the same
 * position in to.
 */
using UnityEngine;

public class Door031Point : MonoBehaviour
{
    public Door031SlideHandler[] handlers;
    /// <summary>
    /// Parallel to handlers: to[i] is the point index for handlers[i], so to needs at least as many
    /// entries.
    /// </summary>
    public int[] to;

    public void Point()
    {
        for (int i = 0; i < handlers.Length; i++)
        {
            handlers[i].MoveHandler(to[i]);
        }
    }
}
