/*
 * Stretches an arrow along Z to a given length and tiles its texture to match. It then loops a
 * coroutine that raises the shader's _MaxY every 0.1 seconds and flips _Dt each time the counter
 * wraps.
 */
using UnityEngine;
using System.Collections;

public class GuideArrowEffect : MonoBehaviour
{

    public Renderer render;
    Material mat;
    private int maxY = 1;

	public void Init (int length) {
        mat = render.material;
        transform.localScale = new Vector3(1, 1, length);
        // For example, length 3 gives maxY 7, so the counter climbs to 8, then resets to 0 and
        // reverses direction.
        maxY = length * 2 + 1;
        mat.SetTextureScale("_MainTex", new Vector2(1, length * 2));
        StartCoroutine(PlayAnim());
	}

    private IEnumerator PlayAnim()
    {
        int MaxY = 0;
        bool isBack = false;
        while (true)
        {
            MaxY++;
            mat.SetFloat("_MaxY", MaxY);
            if (MaxY > maxY)
            {
                MaxY = 0;
                mat.SetFloat("_Dt", isBack ? 1 : -1);
                mat.SetFloat("_MaxY", MaxY);
                isBack = !isBack;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
