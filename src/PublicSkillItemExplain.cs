/// <summary>
/// What the skill/item explanation window describes.
/// </summary>
public enum PublicSkillItemExplain
{
    Item,
    Skill,
}
