public class GameInfo
{
}
