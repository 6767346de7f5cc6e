/*
 * On entry, opens the window named by the Hashtable's "ui" entry, centred on the HUD layer,
 * passing its "param" entry, or null when that key is absent.
 */
using UnityEngine;
using System.Collections;

public class GameBattleJiesuanState : GameBaseState
{

    public override void onEnter(object obj)
    {
        base.onEnter(obj);

        Hashtable ht = obj as Hashtable;

        object parms=null;
        if(ht.ContainsKey("param"))
            parms=ht["param"];
            
        SingletonTemplate<WindowManager>.Singleton.open(ht.HashToString("ui"), parms, UILayout.Center, UILayer.HUD); 
    }
}
