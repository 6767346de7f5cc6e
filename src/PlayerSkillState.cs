/// <summary>
/// Held by a skill (its own or another hero's push / blow-up): no input moves the hero; the skill
/// returns it to Idle when it ends.
/// </summary>
public class PlayerSkillState : ActorBaseState
{
}
