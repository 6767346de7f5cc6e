/*
 * Holds the actors taking part in a battle in one list keyed by getActorId. Actors are added and
 * removed by id. update and fixedUpdate drive them each frame and prune dead ones as they go. The
 * cached main player is reset whenever its actor leaves the list, so MainPlayer resolves it again
 * from PlayerInfo's roleId.
 */
using System.Collections.Generic;

public class PlayerManager : SingletonTemplate<PlayerManager>
{
    private ActorPlayer mainPlayer;
    public ActorPlayer MainPlayer
    {
        get
        {
            // Resolved lazily from the current roleId and cached; clear() and the main player's
            // removal reset it so the next read looks it up again.
            if (mainPlayer == null)
            {
                mainPlayer = getPlayer(PlayerInfo.Singleton.roleId) as ActorPlayer;
            }
            return mainPlayer;
        }
    }

    private List<Actor> mPlayers = new List<Actor>();

    /// <summary>
    /// 根据roleId查找战斗参与者
    /// </summary>
    /// <param name="playerId">玩家RoleId</param>
    /// <returns></returns>
    public Actor getPlayer(long playerId)
    {
        // Find returns the first actor with a matching id, or null when none matches.
        return mPlayers.Find(value => { return value.getActorId() == playerId; });
    }

    /// <summary>
    /// 玩家加入战斗
    /// </summary>
    /// <param name="player"></param>
    public void addPlayer(Actor player)
    {
        long actorId = player.getActorId();
        // An actor whose id is already present is logged and ignored, so the list keeps at most
        // one actor per id.
        if (mPlayers.Find(value => { return value.getActorId() == actorId; }) != null)
        {
            Logger.err("重复添加Player: " + player.getActorId());
            return;
        }
        mPlayers.Add(player);
    }

    public void removePlayer(long playerId)
    {
        Actor player = mPlayers.Find(value => { return value.getActorId() == playerId; });
        if (player != null)
        {
            //删除
            if (player == mainPlayer)
                mainPlayer = null;
            // The actor is destroyed before it leaves the list. Clearing mainPlayer first stops
            // MainPlayer from returning a removed actor.
            player.destoryMe();
            mPlayers.Remove(player);
        }
    }

    /// <summary>
    /// 更新所有玩家信息
    /// </summary>
    public void update()
    {
        // Dead actors are destroyed and removed in place. The i-- keeps the next actor from being
        // skipped. Example: for [A, B, C] with B dead at i=1, B is removed, C shifts to index 1, i
        // goes back to 0 and then to 1, so C is still updated.
        for (int i = 0; i < mPlayers.Count; i++)
        {
            if (mPlayers[i].isDead())
            {
                if (mPlayers[i] == mainPlayer)
                    mainPlayer = null;
                mPlayers[i].destoryMe();
                mPlayers.RemoveAt(i);
                i--;
                continue;
            }

            mPlayers[i].update();
        }
    }
    /// <summary>
    /// 更新所有玩家信息
    /// </summary>
    public void fixedUpdate()
    {
        // Same pruning as update, so dead actors are dropped in whichever pass sees them first;
        // the survivors get fixedUpdate.
        for (int i = 0; i < mPlayers.Count; i++)
        {
            if (mPlayers[i].isDead())
            {
                if (mPlayers[i] == mainPlayer)
                    mainPlayer = null;
                mPlayers[i].destoryMe();
                mPlayers.RemoveAt(i);
                i--;
                continue;
            }
            mPlayers[i].fixedUpdate();
        }
    }

    public void clear()
    {
        // Every non-null actor is destroyed before the list is emptied, and the main player cache
        // is reset to match.
        for (int i = 0; i < mPlayers.Count; i++)
        {
            if (mPlayers[i] != null)
            {
                mPlayers[i].destoryMe();
            }
        }
        mainPlayer = null;
        mPlayers.Clear();
    }

    /// <summary>
    /// 获取某个类型的Actor集合
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<Actor> getActors(ActorType type)
    {
        // Builds a new list each call, so changing the result does not change the manager's
        // actors.
        List<Actor> result = new List<Actor>();
        foreach (Actor actor in mPlayers)
        {
            if (actor.isActorType(type))
            {
                result.Add(actor);
            }
        }
        return result;
    }

    public List<Actor> getAllActor()
    {
        // Returns the live list itself, not a copy. Changes made through it act on the manager
        // directly, and update or fixedUpdate may remove entries from it.
        return mPlayers;
    }
}
