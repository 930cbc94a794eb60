namespace MImc
{
    /// <summary>The style sheet a settings window carries (UIStyleSheet); it holds no rules of its own.</summary>
    public partial class iImn
    {
    }
}
