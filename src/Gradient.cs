/*
 * Mesh effect for UI graphics that recolors every vertex by its height, blending from bottomColor
 * at the lowest vertex to topColor at the highest.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect  
{
	[SerializeField] public Color32 topColor = Color.white;
	[SerializeField] public Color32 bottomColor = Color.black;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive()) return;


		var vertexCount = vh.currentVertCount;

		if (vertexCount == 0) return;

		var vertexList = new List<UIVertex>();

		for (var i = 0; i < vertexCount; i++) 
		{
			var vertex = new UIVertex();
			vh.PopulateUIVertex(ref vertex, i);
			vertexList.Add(vertex);
		}

		var bottomY = vertexList[0].position.y;
		var topY    = vertexList[0].position.y;


		// One pass finds the lowest and highest y, both seeded from vertex 0.
		for (var i = 1; i < vertexCount; i++) 
		{
			var y = vertexList[i].position.y;
			if (y > topY) {
				topY = y;
			} else if (y < bottomY) {
				bottomY = y;
			}
		}
	
		var uiElementHeight = topY - bottomY;

		for (var i = 0; i < vertexCount; i++) 
		{
			var uiVertex = vertexList[i];

			// The blend factor is the vertex's height fraction: with bottomY 0 and topY 40, a
			// vertex at y 10 gets 0.25 of the way to topColor.
			var color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);
			uiVertex.color = color;
			vh.SetUIVertex(uiVertex, i);
		}
	}

}
