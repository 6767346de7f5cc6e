/// <summary>
/// Something a hero carries (its bomb, wing or decoration): the table row it is.
/// </summary>
public class HeroItem<T> where T : class
{
    public T bean;

    public HeroItem(T bean)
    {
        this.bean = bean;
    }
}
