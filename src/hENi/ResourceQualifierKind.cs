/*
 * Kinds of qualifier a resource can carry, from language, scale and theme to device family, plus
 * Custom.
 */
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace hENi;

public enum ResourceQualifierKind
{
    /// <summary>
    /// Being first, Language is value zero and the default.
    /// </summary>
    Language,
    Contrast,
    Scale,
    HomeRegion,
    TargetSize,
    LayoutDirection,
    Theme,
    AlternateForm,
    DXFeatureLevel,
    Configuration,
    DeviceFamily,
    Custom
}
