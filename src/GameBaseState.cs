/*
 * Base for the game's states under State<GameManager>: SyncPreload sets isPreload, onLeave clears
 * it, the state id is 0, and the other hooks do nothing, so derived states override only what they
 * need.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameBaseState : State<GameManager>
{
    protected bool isPreload = false;

    public override IEnumerator AsyncPreload(Action callback)
    {
        // The callback runs before the first yield, so the caller continues before this coroutine
        // yields even once.
        callback();
        yield return null;
    }

    public override void SyncPreload()
    {
        isPreload = true;
    }

    public override void onEnter(object obj)
    {
    }

    public override void onUpdate()
    {
    }

    public override void onLeave(int stateID)
    {
        isPreload = false;
    }
	
	public override int getStateId()
	{
		return 0;
	}

	public override void onFixedUpdate()
	{

	}
	
	public override void onLateUpdate()
	{

	}
}
