namespace kv1
{
    /// <summary>
    /// A whole-number setting (oIyp.CIyw) under the parameter names App gives it: productFolder is
    /// the registry key path, settingName the value name, index1_5 the default, index1_0to4 the
    /// value when the licence check refuses it, index2_0 and index2_1to7 the least and greatest
    /// value. Value can be set: the new value is kept (and written at once in real-time mode).
    /// </summary>
    public class Settings : oIyp.CIyw
    {
        public Settings(ElvoRio.BFPublicEnums.BFSettingModeEnum settingMode, UTv.xTF.nEiQ instancedClass, string productFolder, string settingName, int index1_5, int index1_0to4, int index2_0, int index2_1to7, ElvoRio.BFPublicEnums.BFOSVersionEnum oSVersion, ElvoRio.BFPublicEnums.BFSettingCacheModeEnum cacheMode)
            : base(settingMode, instancedClass, productFolder, settingName, index1_5, index1_0to4, index2_0, index2_1to7, oSVersion, cacheMode)
        {
        }

        public new int Value
        {
            get => base.Value;
            set => SetValue(value);
        }
    }
}
