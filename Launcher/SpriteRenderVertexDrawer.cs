/*
 * Draws green gizmo lines through the sprite's vertices, in array order, in world space.
 */
using UnityEngine;

public class SpriteRenderVertexDrawer : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void OnDrawGizmos()
    {
        // spriteRenderer is set only in Awake, so until Awake runs nothing is drawn.
        if (spriteRenderer == null || spriteRenderer.sprite == null)
        {
            return;
        }

        Vector2[] vertices = spriteRenderer.sprite.vertices;
        Matrix4x4 localToWorld = transform.localToWorldMatrix;

        Gizmos.color = Color.green;
        for (int i = 0; i < vertices.Length; i++)
        {
            Vector3 start = localToWorld.MultiplyPoint3x4(vertices[i]);
            // The modulo closes the loop: with 4 vertices, i = 3 joins vertex 3 back to vertex 0.
            Vector3 end = localToWorld.MultiplyPoint3x4(vertices[(i + 1) % vertices.Length]);
            Gizmos.DrawLine(start, end);
        }
    }
}
