/*
 * Starts the Anti-Cheat Toolkit's protection once per run. It picks random crypto keys for
 * obscured ints and longs and starts the speed-hack and obscured-value detectors. When a detector
 * fires, the handler logs, reports the role id with a code (1 for memory change, 2 for speed, 3
 * for injection), closes the server connection and quits the application.
 */
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;

public class ObscuredUser
{
       static bool inited = false;
       public static void init()
        {
            // The flag makes repeat calls no-ops. logout clears it again.
            if (inited) return;
            inited = true;
            // New random keys are chosen on each run, so encrypted values differ between runs.
            ObscuredInt.SetNewCryptoKey(new System.Random().Next(13,2015625));
            ObscuredLong.SetNewCryptoKey(new System.Random().Next(98,20150625));
            SpeedHackDetector.StartDetection(onCheatSpeed,3f);
            ObscuredCheatingDetector.StartDetection(onCheatObscured);
        }
   

        static void onCheatObscured()
        {
            Logger.err(">>>>>> 内存修改 <<<<<<<");
            // quit is scheduled after 3 seconds, and logout also calls quit at once, so the
            // connection close and quit run right away as well as after the delay.
            CoroutineManager.Singleton.delayedCall(3f, quit);
            logout(1);
        }
        static void onCheatSpeed()
        {
            Logger.err(">>>>>> 加速 <<<<<<<");
            CoroutineManager.Singleton.delayedCall(3f, quit);
            logout(2);
        }
        static void onCheatInjection()
        {
            Logger.err(">>>>>> 注入 <<<<<<<");
            CoroutineManager.Singleton.delayedCall(3f, quit);
            logout(3);
        }

        static void logout(int id)
        {
            inited = false;
            Logger.errToBugly("玩家ID[" + SingletonTemplate<PlayerInfo>.Singleton.roleId + "]发现作弊,code:"+id);
            quit();
        }

        static void quit()
        {
            Logger.err("发现作弊，强制退出游戏");
            SingletonTemplate<ConnectManager>.Singleton.Close();
            quitGame();
        }

        public static void quitGame()
        {
            UnityEngine.Application.Quit();
        }



}
