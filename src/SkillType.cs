/// <summary>
/// t_skill.t_skill_type: which Skill class TemplateFactory creates.
/// </summary>
public enum SkillType
{
    Common = 1,
    Flash = 2,
    Offset = 3,
    BlowUp = 4,
    Summon = 5,
    Detonate = 6,
    Slience = 7,
    Push = 8,
    Throw = 9,
    Gulp = 10,
    DetonateSelf = 11,
}
