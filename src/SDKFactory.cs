using UnityEngine;

public class SDKFactory  {
    private static SDKFactory instance; 
    private static ISdk sdk;

    public SDKFactory() {

    }

    public static ISdk Get {
        get {
            if (sdk == null) {
                CreateSdk();
            }
            return sdk;
        }
    }

    private static void CreateSdk() {

#if UNITY_EDITOR
        sdk = new SDKNull();
#elif UNITY_ANDROID
        sdk = new AndroidSdk();

        if (sdk == null) {
            sdk = new SDKNull();
        }
#elif UNITY_IOS
        sdk = new SDKNull();
#else
        sdk = new SDKNull();
#endif
    }
}
