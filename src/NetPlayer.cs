using UnityEngine;

/// <summary>
/// A hero of another player: it moves as the server's ResMove / ResStopMove say, walking in the
/// given direction from the given position until told to stop.
/// </summary>
public class NetPlayer : ActorPlayer
{
    public NetPlayer(int templateId, ActorType actorType, ActorCamp camp, long actorId = 0)
        : base(templateId, actorType, camp, actorId)
    {
    }

    /// <summary>
    /// pos is the scene position the move started from; a zero direction stops the hero there.
    /// </summary>
    public void StartMove(ActroMoveDir dir, Vector3 pos)
    {
        if (dir.Equals(0, 0))
        {
            stopMove(pos);
            return;
        }
        setDirection(dir);
        moveTo(pos);
        if (isCanMove() && getCurState() != ActorState.Move)
            changeState(ActorState.Move);
    }
}
