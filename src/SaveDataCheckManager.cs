public class SaveDataCheckManager
{
    /// <summary>
    /// Set when Memorizer loads a save file in the old plain "key,value" format.
    /// </summary>
    public static bool oldData;
}
