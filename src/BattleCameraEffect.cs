/*
 * Post-processes the camera image. After SetGray, each frame is copied through a material built in
 * Start from the Camera/GrayRender shader; after ResetGray, frames are copied unchanged.
 */
using UnityEngine;

public class BattleCameraEffect : MonoBehaviour {

    Material grayMat;
    bool setGray;
    Camera mCamera;
    

    void Start()
    {
        grayMat = new Material(Shader.Find("Camera/GrayRender"));
    }

    public void SetGray()
    {
        setGray = true;
    }

    public void ResetGray()
    {
        setGray = false;
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (setGray)
        {
            Graphics.Blit(source, destination, grayMat);
        }
        else
        {
            Graphics.Blit(source, destination);
        }
    }
}
