/*
 * Recolours a UI graphic's mesh with a vertical gradient. It first scans the vertex stream for the
 * lowest and highest y, then sets each vertex colour by how high it sits in that range.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect 
{
    public Color32 topColor = Color.white;                                  
    public Color32 bottomColor = Color.black; 

    public override void ModifyMesh(VertexHelper helper)
    {
        if (!IsActive() || helper.currentVertCount == 0)
            return;

        List<UIVertex> vertexList = new List<UIVertex>();
        helper.GetUIVertexStream(vertexList);

        float bottomY = vertexList[0].position.y;
        float topY = vertexList[0].position.y;

        for (int i = 1; i < vertexList.Count; i++)
        {
            float y = vertexList[i].position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        var height = topY - bottomY;

        UIVertex vertex = new UIVertex();
        for (int i = 0; i < helper.currentVertCount; i++)
        {
            helper.PopulateUIVertex(ref vertex, i);
            // The lerp factor is 0 at the lowest vertex and 1 at the highest. For example, with
            // bottomY 0 and topY 100, a vertex at y 25 gets the colour a quarter of the way from
            // bottomColor to topColor.
            vertex.color = Color32.Lerp(bottomColor, topColor, (vertex.position.y - bottomY) / height);
            helper.SetUIVertex(vertex, i);
        }
    }
}
