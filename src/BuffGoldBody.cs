using Data.Beans;

/// <summary>
/// Golden body (the server keeps the hero unharmed): shows its effect on the hero for its time.
/// </summary>
public class BuffGoldBody : BuffPlayEffect
{
    public BuffGoldBody(Actor user, t_buffBean bean) : base(user, bean)
    {
    }
}
