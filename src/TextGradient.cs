/*
 * Recolors UI mesh vertices as a vertical gradient. One pass finds the highest and lowest vertex
 * y, and a second blends each vertex from bottomColor to topColor by its relative height.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class TextGradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;
    public override void ModifyMesh(VertexHelper vh)
    {
        float topY = -1;
        float bottomY = -1;
        // The first vertex seeds both bounds, so the -1 start values are replaced whenever
        // vertices exist.
        for(int i = 0; i < vh.currentVertCount; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex,i);
            if(i == 0)
            {
                topY = vertex.position.y;
                bottomY = vertex.position.y;
            }
            if(vertex.position.y > topY)
            {
                topY = vertex.position.y;
            }
            else if(vertex.position.y < bottomY)
            {
                bottomY = vertex.position.y;
            }
        }
        float totalHeight = topY - bottomY;
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            UIVertex vertex = new UIVertex();
            vh.PopulateUIVertex(ref vertex, i);
            // The fraction is 0 at the bottom and 1 at the top; with bottom 0 and top 10, a vertex
            // at y 5 gets the midway color.
            vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / totalHeight);
            vh.SetUIVertex(vertex,i);
        }
    }
}
