/// <summary>
/// Bomb (bubble) service: started with the others; its battle messages are handled by FightService.
/// </summary>
public class BombService : BaseService<BombService>
{
}
