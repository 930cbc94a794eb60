using System.Drawing;
using ElvoRio;
using mKB;

namespace dRk
{
    public sealed partial class NRm
    {
        /// <summary>A text line (SNX).</summary>
        public void AddProperty(string name, string value, BFPublicEnums.BFDebugInfoLevelEnum level) => SNX(name, value, level);

        /// <summary>A yes/no line (FR1).</summary>
        public void AddProperty(string name, bool value, BFPublicEnums.BFDebugInfoLevelEnum level) => FR1(name, value, level);

        /// <summary>A text line (SNX).</summary>
        public void Set(string name, string value, BFPublicEnums.BFDebugInfoLevelEnum level) => SNX(name, value, level);

        /// <summary>A yes/no line (FR1).</summary>
        public void SetBool(string name, bool value, BFPublicEnums.BFDebugInfoLevelEnum level) => FR1(name, value, level);

        /// <summary>A colour line: its channels as text ("A: 255, R: 0, G: 120, B: 215").</summary>
        public void AddProperty(string name, Color value, BFPublicEnums.BFDebugInfoLevelEnum level) => SNX(name, value.ToStringBF(), level);
    }
}
