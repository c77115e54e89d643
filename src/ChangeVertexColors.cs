using UnityEngine;

/// <summary>
/// Paints every vertex of a copy of the shared mesh with newColor, and does so in the editor as
/// well.
/// </summary>
[ExecuteInEditMode]
public class ChangeVertexColors : MonoBehaviour
{
    private Mesh mesh;

    public Color newColor = Color.red;

    // Use this for initialization
    void Start()
    {
        // Runs the first Update here and then flips the component off, so the mesh is recolored
        // once and not every frame.
        Update();
        enabled = !enabled;
    }

    // Update is called once per frame
    void Update()
    {
        var meshFilter = GetComponent<MeshFilter>();
        var newMesh = Instantiate(meshFilter.sharedMesh) as Mesh;
        // Destroys the previous copy before replacing it so copies do not pile up; on the first
        // run mesh is null.
        DestroyImmediate(mesh);
        mesh = meshFilter.mesh = newMesh;

        Color[] colors = new Color[mesh.vertices.Length];

        for (int k = 0; k < mesh.vertices.Length; k++)
            colors[k] = newColor;

        mesh.colors = colors;
    }
}
