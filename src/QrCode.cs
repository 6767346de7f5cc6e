/*
 * Scans QR codes from the first webcam and builds QR textures. DeQrCode starts a coroutine that
 * gets camera permission, starts the camera and hands its texture to the caller. Every 0.2 seconds
 * it then crops the centre square of a frame and decodes it on a new thread. Threads write the
 * shared code field, which the coroutine polls and passes to the callback once it is non-empty;
 * Stop ends the coroutine and aborts the threads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ZXing;
using ZXing.QrCode;
using System;
using System.Threading;

public class QrCode : MonoBehaviour {
    WebCamTexture webCam;
    BarcodeReader barcodeReader;
    int x = 400, y = 200, side = 300;
    /// <summary>
    /// Written by decode threads and read by the coroutine; empty means no result yet.
    /// </summary>
    string code = string.Empty;
    List<Thread> threadList = new List<Thread>();

    /// <summary>
    /// The square's side is half the frame height, and the square is centred. For 640x480 the side
    /// is 240, x is 200 and y is 120, and row i is copied from offset (120+i)*640+200. The width
    /// must be at least the side for the copy to stay in bounds.
    /// </summary>
    private string DecodeCenterSquare(Color32[] c32, int height, int width) {
        if (!string.IsNullOrEmpty(code)) {
            return code;
        }
        side = height / 2;
        x = width / 2 - side / 2;
        y = height / 2 - side / 2;

        Color32[] c = new Color32[side * side];
        for (int i = 0; i < side; i++) {
            int c32index = (y + i) * width + x;
            Array.Copy(c32, c32index, c, i * side, side);
        }

        // The thread receives itself as its parameter so it can remove itself from threadList. It
        // skips decoding if an earlier thread has already found a code.
        Thread t = new Thread((object parameter) => {
            if (!string.IsNullOrEmpty(code)) { return; }
            Result res = barcodeReader.Decode(c, side, side);
            if (res != null) {
                code = res.Text;
            }
            lock (threadList) {
                Thread thread = parameter as Thread;
                if (thread != null) {
                    threadList.Remove(thread);
                }
            }
        });
        t.Start(t);

        // When more than five threads are tracked, the oldest is aborted, so at most six are
        // listed after the add.
        lock (threadList) {
            if (threadList.Count > 5) {
                threadList[0].Abort();
                threadList.RemoveAt(0);
            }

            threadList.Add(t);
        }

        // Returns what earlier threads have produced; the thread just started reports on a later
        // frame.
        return code;
    }
    // 输入编码数据
    public static Texture2D CreateQrCode(string textForEncoding, int width, int height) {

        // barcode的写入是采用QR的编码  
        BarcodeWriter barcodeWriter = new BarcodeWriter {

            Format = BarcodeFormat.QR_CODE,

            Options = new QrCodeEncodingOptions {
                Height = height,
                Width = width,
                Margin = 2,
            }
        };
        Texture2D textureForQRCode = new Texture2D(width, height);

        textureForQRCode.SetPixels32(barcodeWriter.Write(textForEncoding));
        textureForQRCode.Apply();

        return textureForQRCode;
    }

    public void DeQrCode(Action<WebCamTexture> camTexCallback, Action<string> qrCodeCallback) {
        code = string.Empty;
        StartCoroutine(StartUpCam(camTexCallback, qrCodeCallback));
    }

    private string DeQrCode(Color32[] c,int width,int height) {
        return DecodeCenterSquare(c, height, width);
    }

    IEnumerator StartUpCam(Action<WebCamTexture> camTexCallback, Action<string> qrCodeCallback) {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (!Application.HasUserAuthorization(UserAuthorization.WebCam)) yield break;

        WebCamDevice[] webCamDevices = WebCamTexture.devices;
        if (webCamDevices.Length == 0) yield break;

        // Set camera options
        webCam = new WebCamTexture(webCamDevices[0].name, Screen.width, Screen.height);


        webCam.Play(); // Play the camera

        camTexCallback(webCam);

        if (barcodeReader == null) {
            barcodeReader = new BarcodeReader();
            barcodeReader.TryInverted = true;
            barcodeReader.AutoRotate = true;
        }
        yield return new WaitForSeconds(0.5f);

        while (true) {
            // This local variable shadows the field. A non-empty value goes to the callback and
            // ends the coroutine.
            string code = DeQrCode(webCam.GetPixels32(), webCam.width, webCam.height);
            if (!string.IsNullOrEmpty(code)) {
                qrCodeCallback(code);
                yield break;
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    public void Stop() {
        StopAllCoroutines();
        barcodeReader = null;

        code = string.Empty;
        lock (threadList) {
            foreach (Thread t in threadList) {
                if (t != null) {
                    t.Abort();
                }
            }
            threadList.Clear();
        }
    }
}
