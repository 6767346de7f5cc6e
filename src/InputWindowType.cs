/// <summary>
/// What the input window edits; passed to it as the "Type" entry of its parameters.
/// </summary>
public enum InputWindowType
{
    ChangeName = 1,
    ChangeSign = 2,
}
