using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes battle heroes: the local player's hero is an ActorPlayer driven by the joystick, every
/// other hero a NetPlayer driven by the server's broadcasts. Heroes given to the PlayerManager are
/// updated there; the others are kept and updated here.
/// </summary>
public class ActorManager : SingletonTemplate<ActorManager>
{
    private List<Actor> mActors = new List<Actor>();

    public Actor create(int heroId, ActorType type, ActorCamp camp, GameObject model, ActorParam param, long roleId, bool addToPlayers)
    {
        param.IsMainPlayer = type == ActorType.MainCityPlayer;
        Actor actor;
        if (param.IsMainPlayer)
            actor = new ActorPlayer(heroId, type, camp, roleId);
        else
            actor = new NetPlayer(heroId, type, camp, roleId);

        // The hero's root takes the model's place; the model hangs under it.
        actor.TransformExt.position = model.transform.position;
        model.transform.localPosition = Vector3.zero;
        // The model comes first: entering Idle in initialize plays its animation.
        actor.ChangeShowObj(model);
        actor.initialize(param);

        if (addToPlayers)
            PlayerManager.Singleton.addPlayer(actor);
        else
            mActors.Add(actor);
        return actor;
    }

    public void update()
    {
        for (int i = 0; i < mActors.Count; i++)
            mActors[i].update();
    }

    public void clear()
    {
        foreach (Actor actor in mActors)
            actor.destoryMe();
        mActors.Clear();
    }
}
