/// <summary>
/// The game's state that the managers share.
/// </summary>
public class App
{
    /// <summary>
    /// Set while a share earns the bonus; every share's reply clears it.
    /// </summary>
    public static bool isPostBoost;
}
