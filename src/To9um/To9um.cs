/// <summary>
/// The second accessor of the program's hidden strings (JsonUtil calls it). Like InH5.AnHh.KnQX
/// it returns a placeholder that carries the id, "#" + id, never text.
/// </summary>
public static partial class To9um
{
    public static string XaMoV(int id) => InH5.AnHh.KnQX(id);
}
