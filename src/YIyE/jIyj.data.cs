namespace YIyE
{
    public partial class jIyj
    {
        /// <summary>The setting's value (GetValue), under the name ElvoRio.BFFunctions (as BFSetting) calls.</summary>
        public bool GetMainBool() => GetValue();
    }
}
