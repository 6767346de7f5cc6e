/// <summary>
/// Box service: started with the others; box rewards reach the player through ResBagAddItemShow.
/// </summary>
public class BoxService : BaseService<BoxService>
{
}
