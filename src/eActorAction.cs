/// <summary>
/// State ids reported by hurt states; Floating is the knock-up state, the same id as ActorState.Floating.
/// </summary>
public enum eActorAction
{
    Floating = ActorState.Floating,
}
