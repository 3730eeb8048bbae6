/*
 * Makes the mesh ripple by moving each vertex along z by Perlin noise taken at its x, y and a z
 * shifted by time times speed.
 */
using UnityEngine;
public class rongy : MonoBehaviour
{
    public float scale = 2f;
    public float speed = 1f;
    public bool recalculateNormals;
    private Vector3[] baseVertices;
    private Perlin noise;

    public void Start()
    {
        noise = new Perlin();
    }
    public void Update()
    {
        Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
        // The first frame's vertices are kept as the rest shape, so each frame's offsets start
        // from it instead of adding up.
        if (baseVertices == null)
            baseVertices = mesh.vertices;
        Vector3[] vertices = new Vector3[baseVertices.Length];
        float timex = Time.time * speed;
        for (int i=0; i<vertices.Length; i++)
        {
            Vector3 vertex = baseVertices[i];
            vertex.z += noise.Noise(vertex.x, vertex.y, timex+vertex.z)* scale;
            vertices[i] = vertex;
        }
        mesh.vertices = vertices;
        if (recalculateNormals)
            mesh.RecalculateNormals();
        // Bounds are refreshed so culling follows the moved vertices.
        mesh.RecalculateBounds();
    }
}
